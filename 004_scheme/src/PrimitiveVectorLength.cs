namespace scheme {
    public class PrimitiveVectorLength : Primitive
    {
        public override string Name()
        {
            return "vector-length";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("vector-length: not written yet", Array.Empty<object>());
        }
    }
}
