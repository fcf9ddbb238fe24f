namespace scheme {
    public class PrimitiveAtan : Primitive
    {
        public override string Name()
        {
            return "atan";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("atan: not written yet", Array.Empty<object>());
        }
    }
}
