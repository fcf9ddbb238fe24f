namespace scheme {
    public class PrimitiveCopyFile : Primitive
    {
        public override string Name()
        {
            return "copy-file";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("copy-file: not written yet", Array.Empty<object>());
        }
    }
}
