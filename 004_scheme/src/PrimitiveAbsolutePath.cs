namespace scheme {
    public class PrimitiveAbsolutePath : Primitive
    {
        public override string Name()
        {
            return "absolute-path";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("absolute-path: not written yet", Array.Empty<object>());
        }
    }
}
