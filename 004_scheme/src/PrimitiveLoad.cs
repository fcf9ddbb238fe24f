namespace scheme {
    public class PrimitiveLoad : Primitive
    {
        private Globals globals;

        public PrimitiveLoad(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "load";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("load: not written yet", Array.Empty<object>());
        }
    }
}
