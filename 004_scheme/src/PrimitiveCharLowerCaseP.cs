namespace scheme {
    public class PrimitiveCharLowerCaseP : Primitive
    {
        public override string Name()
        {
            return "char-lower-case?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("char-lower-case?: not written yet", Array.Empty<object>());
        }
    }
}
