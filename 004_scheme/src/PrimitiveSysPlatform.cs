namespace scheme {
    public class PrimitiveSysPlatform : Primitive
    {
        public override string Name()
        {
            return "sys-platform";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("sys-platform: not written yet", Array.Empty<object>());
        }
    }
}
