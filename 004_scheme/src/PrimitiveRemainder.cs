namespace scheme {
    public class PrimitiveRemainder : Primitive
    {
        public override string Name()
        {
            return "remainder";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("remainder: not written yet", Array.Empty<object>());
        }
    }
}
