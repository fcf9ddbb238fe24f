namespace scheme {
    public class PrimitiveAcos : Primitive
    {
        public override string Name()
        {
            return "acos";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("acos: not written yet", Array.Empty<object>());
        }
    }
}
