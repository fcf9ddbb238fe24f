namespace scheme {
    public class PrimitiveDirectoryDirectories : Primitive
    {
        public override string Name()
        {
            return "directory-directories";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("directory-directories: not written yet", Array.Empty<object>());
        }
    }
}
