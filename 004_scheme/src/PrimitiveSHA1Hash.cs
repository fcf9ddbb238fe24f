namespace scheme {
    public class PrimitiveSHA1Hash : Primitive
    {
        public override string Name()
        {
            return "sha1-hash";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("sha1-hash: not written yet", Array.Empty<object>());
        }
    }
}
