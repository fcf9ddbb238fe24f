namespace scheme {
    public class PrimitiveInputPortP : Primitive
    {
        public override string Name()
        {
            return "input-port?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("input-port?: not written yet", Array.Empty<object>());
        }
    }
}
