namespace scheme {
    public class PrimitiveCeiling : Primitive
    {
        public override string Name()
        {
            return "ceiling";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("ceiling: not written yet", Array.Empty<object>());
        }
    }
}
