namespace scheme {
    public class PrimitiveFileModificationTimestamp : Primitive
    {
        public override string Name()
        {
            return "file-modification-timestamp";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("file-modification-timestamp: not written yet", Array.Empty<object>());
        }
    }
}
