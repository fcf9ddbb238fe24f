namespace scheme {
    public class PrimitiveTan : Primitive
    {
        public override string Name()
        {
            return "tan";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("tan: not written yet", Array.Empty<object>());
        }
    }
}
