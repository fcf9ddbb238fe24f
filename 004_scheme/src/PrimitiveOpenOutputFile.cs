namespace scheme {
    public class PrimitiveOpenOutputFile : Primitive
    {
        public override string Name()
        {
            return "open-output-file";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("open-output-file: not written yet", Array.Empty<object>());
        }
    }
}
