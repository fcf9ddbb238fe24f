namespace scheme {
    public class PrimitiveXmlNodeType : Primitive
    {
        public override string Name()
        {
            return "xml-node-type";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("xml-node-type: not written yet", Array.Empty<object>());
        }
    }
}
