namespace scheme {
    public class PrimitiveSubstring : Primitive
    {
        public override string Name()
        {
            return "substring";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("substring: not written yet", Array.Empty<object>());
        }
    }
}
