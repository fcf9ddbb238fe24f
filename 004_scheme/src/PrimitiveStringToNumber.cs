namespace scheme {
    public class PrimitiveStringToNumber : Primitive
    {
        public override string Name()
        {
            return "string->number";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("string->number: not written yet", Array.Empty<object>());
        }
    }
}
