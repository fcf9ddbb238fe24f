namespace scheme {
    public class PrimitiveEqualP : Primitive
    {
        public override string Name()
        {
            return "equal?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("equal?: not written yet", Array.Empty<object>());
        }
    }
}
