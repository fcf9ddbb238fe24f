namespace scheme {
    public class PrimitiveVectorSetB : Primitive
    {
        public override string Name()
        {
            return "vector-set!";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("vector-set!: not written yet", Array.Empty<object>());
        }
    }
}
