namespace scheme {
    public class PrimitiveMakeVector : Primitive
    {
        public override string Name()
        {
            return "make-vector";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("make-vector: not written yet", Array.Empty<object>());
        }
    }
}
