namespace scheme {
    public class PrimitiveSymbolToString : Primitive
    {
        public override string Name()
        {
            return "symbol->string";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("symbol->string: not written yet", Array.Empty<object>());
        }
    }
}
