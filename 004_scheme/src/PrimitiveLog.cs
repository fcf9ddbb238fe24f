namespace scheme {
    public class PrimitiveLog : Primitive
    {
        public override string Name()
        {
            return "log";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("log: not written yet", Array.Empty<object>());
        }
    }
}
