namespace scheme {
    public class PrimitiveTruncate : Primitive
    {
        public override string Name()
        {
            return "truncate";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("truncate: not written yet", Array.Empty<object>());
        }
    }
}
