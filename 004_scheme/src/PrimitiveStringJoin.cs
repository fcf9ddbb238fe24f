namespace scheme {
    public class PrimitiveStringJoin : Primitive
    {
        public override string Name()
        {
            return "string-join";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("string-join: not written yet", Array.Empty<object>());
        }
    }
}
