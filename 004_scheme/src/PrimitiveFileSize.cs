namespace scheme {
    public class PrimitiveFileSize : Primitive
    {
        public override string Name()
        {
            return "file-size";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("file-size: not written yet", Array.Empty<object>());
        }
    }
}
