namespace scheme {
    public class PrimitiveBoundP : Primitive
    {
        private Globals globals;

        public PrimitiveBoundP(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "bound?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("bound?: not written yet", Array.Empty<object>());
        }
    }
}
