namespace scheme {
    public class PrimitivePrimitiveP : Primitive
    {
        public override string Name()
        {
            return "primitive?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("primitive?: not written yet", Array.Empty<object>());
        }
    }
}
