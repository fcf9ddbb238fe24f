namespace scheme {
    public class PrimitiveRunProgram : Primitive
    {
        private Globals globals;

        public PrimitiveRunProgram(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "run-program";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("run-program: not written yet", Array.Empty<object>());
        }
    }
}
