namespace scheme {
    public class PrimitiveGetBytes : Primitive
    {
        public override string Name()
        {
            return "get-bytes";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("get-bytes: not written yet", Array.Empty<object>());
        }
    }
}
