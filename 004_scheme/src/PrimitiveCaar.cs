namespace scheme {
    public class PrimitiveCaar : Primitive
    {
        public override string Name()
        {
            return "caar";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("caar: not written yet", Array.Empty<object>());
        }
    }
}
