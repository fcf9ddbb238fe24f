namespace scheme {
    public class PrimitiveOpenJsonFile : Primitive
    {
        public override string Name()
        {
            return "open-json-file";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("open-json-file: not written yet", Array.Empty<object>());
        }
    }
}
