namespace scheme {
    public class PrimitiveCharWhitespaceP : Primitive
    {
        public override string Name()
        {
            return "char-whitespace?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("char-whitespace?: not written yet", Array.Empty<object>());
        }
    }
}
