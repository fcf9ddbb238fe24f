namespace scheme {
    public class PrimitiveDictEntries : Primitive
    {
        public override string Name()
        {
            return "dict-entries";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("dict-entries: not written yet", Array.Empty<object>());
        }
    }
}
