namespace scheme {
    public class PrimitiveInstructionArg2 : Primitive
    {
        public override string Name()
        {
            return "instruction-arg2";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("instruction-arg2: not written yet", Array.Empty<object>());
        }
    }
}
