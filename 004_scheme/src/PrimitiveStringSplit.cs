namespace scheme {
    public class PrimitiveStringSplit : Primitive
    {
        public override string Name()
        {
            return "string-split";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("string-split: not written yet", Array.Empty<object>());
        }
    }
}
