namespace scheme {
    public class PrimitiveStringP : Primitive
    {
        public override string Name()
        {
            return "string?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("string?: not written yet", Array.Empty<object>());
        }
    }
}
