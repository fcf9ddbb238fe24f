namespace scheme {
    public class PrimitiveCopyDirectory : Primitive
    {
        public override string Name()
        {
            return "copy-directory";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("copy-directory: not written yet", Array.Empty<object>());
        }
    }
}
