namespace scheme {
    public class PrimitiveStringToSymbol : Primitive
    {
        public override string Name()
        {
            return "string->symbol";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("string->symbol: not written yet", Array.Empty<object>());
        }
    }
}
