namespace scheme {
    public class PrimitiveXmlName : Primitive
    {
        public override string Name()
        {
            return "xml-name";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("xml-name: not written yet", Array.Empty<object>());
        }
    }
}
