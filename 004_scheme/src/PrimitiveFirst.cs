namespace scheme {
    public class PrimitiveFirst : Primitive
    {
        public override string Name()
        {
            return "first";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("first: not written yet", Array.Empty<object>());
        }
    }
}
