namespace scheme {
    public class PrimitiveMakeDict : Primitive
    {
        public override string Name()
        {
            return "make-dict";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("make-dict: not written yet", Array.Empty<object>());
        }
    }
}
