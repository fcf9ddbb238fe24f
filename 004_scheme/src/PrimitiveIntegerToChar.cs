namespace scheme {
    public class PrimitiveIntegerToChar : Primitive
    {
        public override string Name()
        {
            return "integer->char";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("integer->char: not written yet", Array.Empty<object>());
        }
    }
}
