namespace scheme {
    public class PrimitiveCos : Primitive
    {
        public override string Name()
        {
            return "cos";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("cos: not written yet", Array.Empty<object>());
        }
    }
}
