namespace scheme {
    public class PrimitiveSymbolStartsWith : Primitive
    {
        public override string Name()
        {
            return "symbol-starts-with?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("symbol-starts-with?: not written yet", Array.Empty<object>());
        }
    }
}
