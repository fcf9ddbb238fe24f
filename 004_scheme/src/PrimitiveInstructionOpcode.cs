namespace scheme {
    public class PrimitiveInstructionOpcode : Primitive
    {
        public override string Name()
        {
            return "instruction-opcode";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("instruction-opcode: not written yet", Array.Empty<object>());
        }
    }
}
