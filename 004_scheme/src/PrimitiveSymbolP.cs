namespace scheme {
    public class PrimitiveSymbolP : Primitive
    {
        public override string Name()
        {
            return "symbol?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("symbol?: not written yet", Array.Empty<object>());
        }
    }
}
