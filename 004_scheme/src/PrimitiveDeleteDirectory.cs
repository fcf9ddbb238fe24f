namespace scheme {
    public class PrimitiveDeleteDirectory : Primitive
    {
        public override string Name()
        {
            return "delete-directory";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("delete-directory: not written yet", Array.Empty<object>());
        }
    }
}
