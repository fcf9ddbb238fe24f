namespace scheme {
    public class PrimitiveGetCode : Primitive
    {
        public override string Name()
        {
            return "get-code";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("get-code: not written yet", Array.Empty<object>());
        }
    }
}
