namespace scheme {
    public class PrimitiveVector : Primitive
    {
        public override string Name()
        {
            return "vector";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("vector: not written yet", Array.Empty<object>());
        }
    }
}
