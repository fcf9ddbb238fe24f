namespace scheme {
    public class PrimitiveMakeInstruction : Primitive
    {
        public override string Name()
        {
            return "make-instruction";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("make-instruction: not written yet", Array.Empty<object>());
        }
    }
}
