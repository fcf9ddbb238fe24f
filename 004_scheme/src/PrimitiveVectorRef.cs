namespace scheme {
    public class PrimitiveVectorRef : Primitive
    {
        public override string Name()
        {
            return "vector-ref";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("vector-ref: not written yet", Array.Empty<object>());
        }
    }
}
