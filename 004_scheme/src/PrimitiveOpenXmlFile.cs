namespace scheme {
    public class PrimitiveOpenXmlFile : Primitive
    {
        public override string Name()
        {
            return "open-xml-file";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("open-xml-file: not written yet", Array.Empty<object>());
        }
    }
}
