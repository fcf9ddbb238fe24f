namespace scheme {
    public class PrimitiveDictContains : Primitive
    {
        public override string Name()
        {
            return "dict-contains";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("dict-contains: not written yet", Array.Empty<object>());
        }
    }
}
