namespace scheme {
    public class PrimitiveAsin : Primitive
    {
        public override string Name()
        {
            return "asin";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("asin: not written yet", Array.Empty<object>());
        }
    }
}
