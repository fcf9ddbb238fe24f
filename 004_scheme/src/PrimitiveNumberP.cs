namespace scheme {
    public class PrimitiveNumberP : Primitive
    {
        public override string Name()
        {
            return "number?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("number?: not written yet", Array.Empty<object>());
        }
    }
}
