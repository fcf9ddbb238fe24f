namespace scheme {
    public class PrimitiveCloseXml : Primitive
    {
        public override string Name()
        {
            return "close-xml";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("close-xml: not written yet", Array.Empty<object>());
        }
    }
}
