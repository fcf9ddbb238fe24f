namespace scheme {
    public class PrimitiveOutputPortP : Primitive
    {
        public override string Name()
        {
            return "output-port?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("output-port?: not written yet", Array.Empty<object>());
        }
    }
}
