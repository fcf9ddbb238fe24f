namespace scheme {
    public class PrimitiveSysOSVersion : Primitive
    {
        public override string Name()
        {
            return "sys-os-version";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("sys-os-version: not written yet", Array.Empty<object>());
        }
    }
}
