namespace scheme {
    public class PrimitiveReadLine : Primitive
    {
        private Globals globals;

        public PrimitiveReadLine(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "read-line";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("read-line: not written yet", Array.Empty<object>());
        }
    }
}
