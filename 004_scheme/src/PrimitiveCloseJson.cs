namespace scheme {
    public class PrimitiveCloseJson : Primitive
    {
        public override string Name()
        {
            return "close-json";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("close-json: not written yet", Array.Empty<object>());
        }
    }
}
