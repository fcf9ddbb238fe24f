namespace scheme {
    public class PrimitiveEOFObjectP : Primitive
    {
        public override string Name()
        {
            return "eof-object?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("eof-object?: not written yet", Array.Empty<object>());
        }
    }
}
