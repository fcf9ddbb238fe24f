namespace scheme {
    public class PrimitiveInstructionArg1 : Primitive
    {
        public override string Name()
        {
            return "instruction-arg1";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("instruction-arg1: not written yet", Array.Empty<object>());
        }
    }
}
