namespace scheme {
    public class PrimitiveStringLength : Primitive
    {
        public override string Name()
        {
            return "string-length";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("string-length: not written yet", Array.Empty<object>());
        }
    }
}
