namespace scheme {
    public class PrimitiveResetModules : Primitive
    {
        private Globals globals;

        public PrimitiveResetModules(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "reset-modules";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("reset-modules: not written yet", Array.Empty<object>());
        }
    }
}
