namespace scheme {
    public class PrimitiveStringToDateSeconds : Primitive
    {
        public override string Name()
        {
            return "string->date-seconds";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("string->date-seconds: not written yet", Array.Empty<object>());
        }
    }
}
