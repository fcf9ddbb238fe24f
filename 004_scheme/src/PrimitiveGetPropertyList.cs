namespace scheme {
    public class PrimitiveGetPropertyList : Primitive
    {
        public override string Name()
        {
            return "get-property-list";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("get-property-list: not written yet", Array.Empty<object>());
        }
    }
}
