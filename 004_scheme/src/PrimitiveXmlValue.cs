namespace scheme {
    public class PrimitiveXmlValue : Primitive
    {
        public override string Name()
        {
            return "xml-value";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("xml-value: not written yet", Array.Empty<object>());
        }
    }
}
