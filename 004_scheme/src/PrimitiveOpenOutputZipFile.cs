namespace scheme {
    public class PrimitiveOpenOutputZipFile : Primitive
    {
        public override string Name()
        {
            return "open-output-zip-file";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("open-output-zip-file: not written yet", Array.Empty<object>());
        }
    }
}
