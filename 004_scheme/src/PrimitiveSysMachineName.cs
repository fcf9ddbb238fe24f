namespace scheme {
    public class PrimitiveSysMachineName : Primitive
    {
        public override string Name()
        {
            return "sys-machine-name";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("sys-machine-name: not written yet", Array.Empty<object>());
        }
    }
}
