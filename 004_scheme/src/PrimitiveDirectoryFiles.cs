namespace scheme {
    public class PrimitiveDirectoryFiles : Primitive
    {
        public override string Name()
        {
            return "directory-files";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("directory-files: not written yet", Array.Empty<object>());
        }
    }
}
