namespace scheme {
    public class PrimitiveDeleteFile : Primitive
    {
        public override string Name()
        {
            return "delete-file";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("delete-file: not written yet", Array.Empty<object>());
        }
    }
}
