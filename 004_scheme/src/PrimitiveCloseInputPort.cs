namespace scheme {
    public class PrimitiveCloseInputPort : Primitive
    {
        public override string Name()
        {
            return "close-input-port";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("close-input-port: not written yet", Array.Empty<object>());
        }
    }
}
