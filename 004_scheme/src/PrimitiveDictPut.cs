namespace scheme {
    public class PrimitiveDictPut : Primitive
    {
        public override string Name()
        {
            return "dict-put";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("dict-put: not written yet", Array.Empty<object>());
        }
    }
}
