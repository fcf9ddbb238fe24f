namespace scheme {
    public class PrimitiveEval : Primitive
    {
        private Globals globals;

        public PrimitiveEval(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "eval";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("eval: not written yet", Array.Empty<object>());
        }
    }
}
