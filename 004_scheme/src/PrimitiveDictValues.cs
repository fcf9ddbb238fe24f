namespace scheme {
    public class PrimitiveDictValues : Primitive
    {
        public override string Name()
        {
            return "dict-values";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("dict-values: not written yet", Array.Empty<object>());
        }
    }
}
