namespace scheme {
    public class PrimitiveExactP : Primitive
    {
        public override string Name()
        {
            return "exact?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("exact?: not written yet", Array.Empty<object>());
        }
    }
}
