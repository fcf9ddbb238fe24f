namespace scheme {
    public class PrimitiveCloseOutputPort : Primitive
    {
        public override string Name()
        {
            return "close-output-port";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("close-output-port: not written yet", Array.Empty<object>());
        }
    }
}
