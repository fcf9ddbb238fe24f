namespace scheme {
    public class PrimitiveCadr : Primitive
    {
        public override string Name()
        {
            return "cadr";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("cadr: not written yet", Array.Empty<object>());
        }
    }
}
