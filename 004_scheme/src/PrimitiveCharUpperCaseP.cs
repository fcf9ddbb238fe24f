namespace scheme {
    public class PrimitiveCharUpperCaseP : Primitive
    {
        public override string Name()
        {
            return "char-upper-case?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("char-upper-case?: not written yet", Array.Empty<object>());
        }
    }
}
