namespace scheme {
    public class PrimitiveDirectoryExists : Primitive
    {
        public override string Name()
        {
            return "directory-exists?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("directory-exists?: not written yet", Array.Empty<object>());
        }
    }
}
