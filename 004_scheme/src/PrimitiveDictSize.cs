namespace scheme {
    public class PrimitiveDictSize : Primitive
    {
        public override string Name()
        {
            return "dict-size";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("dict-size: not written yet", Array.Empty<object>());
        }
    }
}
