namespace scheme {
    public class PrimitiveNumberToString : Primitive
    {
        public override string Name()
        {
            return "number->string";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("number->string: not written yet", Array.Empty<object>());
        }
    }
}
