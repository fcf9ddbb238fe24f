namespace scheme {
    public class PrimitiveDictKeys : Primitive
    {
        public override string Name()
        {
            return "dict-keys";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("dict-keys: not written yet", Array.Empty<object>());
        }
    }
}
