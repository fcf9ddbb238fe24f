namespace scheme {
    public class PrimitiveSin : Primitive
    {
        public override string Name()
        {
            return "sin";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("sin: not written yet", Array.Empty<object>());
        }
    }
}
