namespace scheme {
    public class PrimitiveFormat : Primitive
    {
        private Globals globals;

        public PrimitiveFormat(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "format";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("format: not written yet", Array.Empty<object>());
        }
    }
}
