namespace scheme {
    public class PrimitiveSecond : Primitive
    {
        public override string Name()
        {
            return "second";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("second: not written yet", Array.Empty<object>());
        }
    }
}
