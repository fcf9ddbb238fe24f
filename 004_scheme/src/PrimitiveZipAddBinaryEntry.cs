namespace scheme {
    public class PrimitiveZipAddBinaryEntry : Primitive
    {
        public override string Name()
        {
            return "zip-add-binary-entry";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("zip-add-binary-entry: not written yet", Array.Empty<object>());
        }
    }
}
