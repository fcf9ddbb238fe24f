namespace scheme {
    public class PrimitiveReadChar : Primitive
    {
        private Globals globals;

        public PrimitiveReadChar(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "read-char";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("read-char: not written yet", Array.Empty<object>());
        }
    }
}
