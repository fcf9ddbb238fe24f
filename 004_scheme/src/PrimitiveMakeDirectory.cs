namespace scheme {
    public class PrimitiveMakeDirectory : Primitive
    {
        public override string Name()
        {
            return "make-directory";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("make-directory: not written yet", Array.Empty<object>());
        }
    }
}
