namespace scheme {
    public class PrimitiveCharNumericP : Primitive
    {
        public override string Name()
        {
            return "char-numeric?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("char-numeric?: not written yet", Array.Empty<object>());
        }
    }
}
