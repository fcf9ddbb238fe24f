namespace scheme {
    public class PrimitiveOpenInputFile : Primitive
    {
        public override string Name()
        {
            return "open-input-file";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("open-input-file: not written yet", Array.Empty<object>());
        }
    }
}
