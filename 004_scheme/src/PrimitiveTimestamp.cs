namespace scheme {
    public class PrimitiveTimestamp : Primitive
    {
        public override string Name()
        {
            return "timestamp";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("timestamp: not written yet", Array.Empty<object>());
        }
    }
}
