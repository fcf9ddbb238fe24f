namespace scheme {
    public class PrimitiveCadar : Primitive
    {
        public override string Name()
        {
            return "cadar";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("cadar: not written yet", Array.Empty<object>());
        }
    }
}
