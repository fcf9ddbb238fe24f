namespace scheme {
    public class PrimitiveSetCodeB : Primitive
    {
        public override string Name()
        {
            return "set-code!";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("set-code!: not written yet", Array.Empty<object>());
        }
    }
}
