namespace scheme {
    public class PrimitiveXmlReadTo : Primitive
    {
        public override string Name()
        {
            return "xml-read-to";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("xml-read-to: not written yet", Array.Empty<object>());
        }
    }
}
