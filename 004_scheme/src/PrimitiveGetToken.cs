namespace scheme {
    public class PrimitiveGetToken : Primitive
    {
        private Globals globals;

        public PrimitiveGetToken(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "get-token";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("get-token: not written yet", Array.Empty<object>());
        }
    }
}
