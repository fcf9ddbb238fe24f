namespace scheme {
    public class PrimitiveWhich : Primitive
    {
        public override string Name()
        {
            return "which";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("which: not written yet", Array.Empty<object>());
        }
    }
}
