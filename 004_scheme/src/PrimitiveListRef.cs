namespace scheme {
    public class PrimitiveListRef : Primitive
    {
        public override string Name()
        {
            return "list-ref";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("list-ref: not written yet", Array.Empty<object>());
        }
    }
}
