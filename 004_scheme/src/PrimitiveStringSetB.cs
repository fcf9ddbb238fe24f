namespace scheme {
    public class PrimitiveStringSetB : Primitive
    {
        public override string Name()
        {
            return "string-set!";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("string-set!: not written yet", Array.Empty<object>());
        }
    }
}
