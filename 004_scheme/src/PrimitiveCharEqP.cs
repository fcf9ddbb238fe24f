namespace scheme {
    public class PrimitiveCharEqP : Primitive
    {
        public override string Name()
        {
            return "char=?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("char=?: not written yet", Array.Empty<object>());
        }
    }
}
