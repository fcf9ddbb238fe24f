namespace scheme {
    public class PrimitiveFileExists : Primitive
    {
        public override string Name()
        {
            return "file-exists?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("file-exists?: not written yet", Array.Empty<object>());
        }
    }
}
