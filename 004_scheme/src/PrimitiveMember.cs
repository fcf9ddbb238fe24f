namespace scheme {
    public class PrimitiveMember : Primitive
    {
        public override string Name()
        {
            return "member";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("member: not written yet", Array.Empty<object>());
        }
    }
}
