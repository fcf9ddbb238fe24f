namespace scheme {
    public class PrimitiveCharDowncase : Primitive
    {
        public override string Name()
        {
            return "char-downcase";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("char-downcase: not written yet", Array.Empty<object>());
        }
    }
}
