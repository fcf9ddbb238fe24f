namespace scheme {
    public class PrimitiveCloseOutputZip : Primitive
    {
        public override string Name()
        {
            return "close-output-zip";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("close-output-zip: not written yet", Array.Empty<object>());
        }
    }
}
