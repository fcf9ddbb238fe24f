namespace scheme {
    public class PrimitiveDictGet : Primitive
    {
        public override string Name()
        {
            return "dict-get";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("dict-get: not written yet", Array.Empty<object>());
        }
    }
}
