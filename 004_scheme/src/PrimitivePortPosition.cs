namespace scheme {
    public class PrimitivePortPosition : Primitive
    {
        private Globals globals;

        public PrimitivePortPosition(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "port-position";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("port-position: not written yet", Array.Empty<object>());
        }
    }
}
