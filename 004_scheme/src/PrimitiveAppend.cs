namespace scheme {
    public class PrimitiveAppend : Primitive
    {
        public override string Name()
        {
            return "append";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("append: not written yet", Array.Empty<object>());
        }
    }
}
