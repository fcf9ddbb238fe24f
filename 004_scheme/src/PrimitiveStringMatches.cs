namespace scheme {
    public class PrimitiveStringMatches : Primitive
    {
        public override string Name()
        {
            return "string-matches";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("string-matches: not written yet", Array.Empty<object>());
        }
    }
}
