namespace scheme {
    public class PrimitiveReadChars : Primitive
    {
        private Globals globals;

        public PrimitiveReadChars(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "read-chars";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("read-chars: not written yet", Array.Empty<object>());
        }
    }
}
