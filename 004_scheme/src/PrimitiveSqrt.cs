namespace scheme {
    public class PrimitiveSqrt : Primitive
    {
        public override string Name()
        {
            return "sqrt";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("sqrt: not written yet", Array.Empty<object>());
        }
    }
}
