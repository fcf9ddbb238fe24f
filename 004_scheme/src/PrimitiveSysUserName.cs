namespace scheme {
    public class PrimitiveSysUserName : Primitive
    {
        public override string Name()
        {
            return "sys-user-name";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("sys-user-name: not written yet", Array.Empty<object>());
        }
    }
}
