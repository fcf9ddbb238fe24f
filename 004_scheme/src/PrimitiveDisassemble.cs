namespace scheme {
    public class PrimitiveDisassemble : Primitive
    {
        private Globals globals;

        public PrimitiveDisassemble(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "disassemble";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("disassemble: not written yet", Array.Empty<object>());
        }
    }
}
