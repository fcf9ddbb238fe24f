namespace scheme {
    public class PrimitivePeekChar : Primitive
    {
        private Globals globals;

        public PrimitivePeekChar(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "peek-char";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("peek-char: not written yet", Array.Empty<object>());
        }
    }
}
