namespace scheme {
    public class PrimitiveIntegerP : Primitive
    {
        public override string Name()
        {
            return "integer?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("integer?: not written yet", Array.Empty<object>());
        }
    }
}
