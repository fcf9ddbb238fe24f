namespace scheme {
    public class PrimitiveSysNumCPUCores : Primitive
    {
        public override string Name()
        {
            return "sys-num-cpu-cores";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("sys-num-cpu-cores: not written yet", Array.Empty<object>());
        }
    }
}
