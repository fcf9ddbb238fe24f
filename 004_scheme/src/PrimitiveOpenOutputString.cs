namespace scheme {
    public class PrimitiveOpenOutputString : Primitive
    {
        public override string Name()
        {
            return "open-output-string";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("open-output-string: not written yet", Array.Empty<object>());
        }
    }
}
