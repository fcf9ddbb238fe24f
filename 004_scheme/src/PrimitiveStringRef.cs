namespace scheme {
    public class PrimitiveStringRef : Primitive
    {
        public override string Name()
        {
            return "string-ref";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("string-ref: not written yet", Array.Empty<object>());
        }
    }
}
