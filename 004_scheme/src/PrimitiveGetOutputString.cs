namespace scheme {
    public class PrimitiveGetOutputString : Primitive
    {
        public override string Name()
        {
            return "get-output-string";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("get-output-string: not written yet", Array.Empty<object>());
        }
    }
}
