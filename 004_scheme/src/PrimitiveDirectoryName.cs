namespace scheme {
    public class PrimitiveDirectoryName : Primitive
    {
        public override string Name()
        {
            return "directory-name";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("directory-name: not written yet", Array.Empty<object>());
        }
    }
}
