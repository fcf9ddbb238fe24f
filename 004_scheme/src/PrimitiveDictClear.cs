namespace scheme {
    public class PrimitiveDictClear : Primitive
    {
        public override string Name()
        {
            return "dict-clear";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("dict-clear: not written yet", Array.Empty<object>());
        }
    }
}
