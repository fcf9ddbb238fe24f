namespace scheme {
    public class PrimitiveModulo : Primitive
    {
        public override string Name()
        {
            return "modulo";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("modulo: not written yet", Array.Empty<object>());
        }
    }
}
