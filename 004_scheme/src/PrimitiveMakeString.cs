namespace scheme {
    public class PrimitiveMakeString : Primitive
    {
        public override string Name()
        {
            return "make-string";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("make-string: not written yet", Array.Empty<object>());
        }
    }
}
