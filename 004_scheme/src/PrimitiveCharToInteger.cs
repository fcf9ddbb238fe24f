namespace scheme {
    public class PrimitiveCharToInteger : Primitive
    {
        public override string Name()
        {
            return "char->integer";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("char->integer: not written yet", Array.Empty<object>());
        }
    }
}
