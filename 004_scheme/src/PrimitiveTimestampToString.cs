namespace scheme {
    public class PrimitiveTimestampToString : Primitive
    {
        public override string Name()
        {
            return "timestamp->string";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("timestamp->string: not written yet", Array.Empty<object>());
        }
    }
}
