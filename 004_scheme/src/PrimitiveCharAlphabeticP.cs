namespace scheme {
    public class PrimitiveCharAlphabeticP : Primitive
    {
        public override string Name()
        {
            return "char-alphabetic?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("char-alphabetic?: not written yet", Array.Empty<object>());
        }
    }
}
