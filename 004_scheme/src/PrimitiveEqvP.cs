namespace scheme {
    public class PrimitiveEqvP : Primitive
    {
        public override string Name()
        {
            return "eqv?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("eqv?: not written yet", Array.Empty<object>());
        }
    }
}
