namespace scheme {
    public class PrimitiveStringCopy : Primitive
    {
        public override string Name()
        {
            return "string-copy";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("string-copy: not written yet", Array.Empty<object>());
        }
    }
}
