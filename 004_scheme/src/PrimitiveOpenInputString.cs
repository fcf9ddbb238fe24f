namespace scheme {
    public class PrimitiveOpenInputString : Primitive
    {
        public override string Name()
        {
            return "open-input-string";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("open-input-string: not written yet", Array.Empty<object>());
        }
    }
}
