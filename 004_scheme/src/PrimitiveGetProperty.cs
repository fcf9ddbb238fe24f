namespace scheme {
    public class PrimitiveGetProperty : Primitive
    {
        public override string Name()
        {
            return "get-property";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("get-property: not written yet", Array.Empty<object>());
        }
    }
}
