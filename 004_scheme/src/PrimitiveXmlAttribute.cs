namespace scheme {
    public class PrimitiveXmlAttribute : Primitive
    {
        public override string Name()
        {
            return "xml-attribute";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("xml-attribute: not written yet", Array.Empty<object>());
        }
    }
}
