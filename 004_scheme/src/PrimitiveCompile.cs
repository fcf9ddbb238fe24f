namespace scheme {
    public class PrimitiveCompile : Primitive
    {
        private Globals globals;

        public PrimitiveCompile(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "compile";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("compile: not written yet", Array.Empty<object>());
        }
    }
}
