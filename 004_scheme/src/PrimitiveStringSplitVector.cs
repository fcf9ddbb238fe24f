namespace scheme {
    public class PrimitiveStringSplitVector : Primitive
    {
        public override string Name()
        {
            return "string-split-vector";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("string-split-vector: not written yet", Array.Empty<object>());
        }
    }
}
