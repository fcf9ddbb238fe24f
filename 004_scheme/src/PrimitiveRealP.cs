namespace scheme {
    public class PrimitiveRealP : Primitive
    {
        public override string Name()
        {
            return "real?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("real?: not written yet", Array.Empty<object>());
        }
    }
}
