namespace scheme {
    public class PrimitiveRound : Primitive
    {
        public override string Name()
        {
            return "round";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("round: not written yet", Array.Empty<object>());
        }
    }
}
