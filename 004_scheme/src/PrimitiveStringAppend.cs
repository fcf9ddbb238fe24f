namespace scheme {
    public class PrimitiveStringAppend : Primitive
    {
        public override string Name()
        {
            return "string-append";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("string-append: not written yet", Array.Empty<object>());
        }
    }
}
