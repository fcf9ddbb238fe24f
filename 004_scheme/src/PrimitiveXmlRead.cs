namespace scheme {
    public class PrimitiveXmlRead : Primitive
    {
        public override string Name()
        {
            return "xml-read";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("xml-read: not written yet", Array.Empty<object>());
        }
    }
}
