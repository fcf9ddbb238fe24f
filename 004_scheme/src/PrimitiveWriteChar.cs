namespace scheme {
    public class PrimitiveWriteChar : Primitive
    {
        private Globals globals;

        public PrimitiveWriteChar(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "write-char";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("write-char: not written yet", Array.Empty<object>());
        }
    }
}
