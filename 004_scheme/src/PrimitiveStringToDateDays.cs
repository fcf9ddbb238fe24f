namespace scheme {
    public class PrimitiveStringToDateDays : Primitive
    {
        public override string Name()
        {
            return "string->date-days";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("string->date-days: not written yet", Array.Empty<object>());
        }
    }
}
