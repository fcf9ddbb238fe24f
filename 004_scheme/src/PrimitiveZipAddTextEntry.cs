namespace scheme {
    public class PrimitiveZipAddTextEntry : Primitive
    {
        public override string Name()
        {
            return "zip-add-text-entry";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("zip-add-text-entry: not written yet", Array.Empty<object>());
        }
    }
}
