namespace scheme {
    public class PrimitiveMoveFile : Primitive
    {
        public override string Name()
        {
            return "move-file";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("move-file: not written yet", Array.Empty<object>());
        }
    }
}
