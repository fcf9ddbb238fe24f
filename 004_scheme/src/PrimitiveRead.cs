namespace scheme {
    public class PrimitiveRead : Primitive
    {
        private Globals globals;

        public PrimitiveRead(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "read";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("read: not written yet", Array.Empty<object>());
        }
    }
}
