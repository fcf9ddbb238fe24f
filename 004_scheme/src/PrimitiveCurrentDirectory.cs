namespace scheme {
    public class PrimitiveCurrentDirectory : Primitive
    {
        public override string Name()
        {
            return "current-directory";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("current-directory: not written yet", Array.Empty<object>());
        }
    }
}
