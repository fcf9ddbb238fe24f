namespace scheme {
    public class PrimitiveJsonAttribute : Primitive
    {
        public override string Name()
        {
            return "json-attribute";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("json-attribute: not written yet", Array.Empty<object>());
        }
    }
}
