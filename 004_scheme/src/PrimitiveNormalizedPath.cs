namespace scheme {
    public class PrimitiveNormalizedPath : Primitive
    {
        public override string Name()
        {
            return "normalized-path";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("normalized-path: not written yet", Array.Empty<object>());
        }
    }
}
