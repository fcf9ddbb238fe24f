namespace scheme {
    public class PrimitiveMoveDirectory : Primitive
    {
        public override string Name()
        {
            return "move-directory";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("move-directory: not written yet", Array.Empty<object>());
        }
    }
}
