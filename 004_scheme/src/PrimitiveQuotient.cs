namespace scheme {
    public class PrimitiveQuotient : Primitive
    {
        public override string Name()
        {
            return "quotient";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("quotient: not written yet", Array.Empty<object>());
        }
    }
}
