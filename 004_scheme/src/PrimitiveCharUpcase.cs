namespace scheme {
    public class PrimitiveCharUpcase : Primitive
    {
        public override string Name()
        {
            return "char-upcase";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("char-upcase: not written yet", Array.Empty<object>());
        }
    }
}
