namespace scheme {
    public class PrimitiveStringReplace : Primitive
    {
        public override string Name()
        {
            return "string-replace";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("string-replace: not written yet", Array.Empty<object>());
        }
    }
}
