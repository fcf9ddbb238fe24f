namespace scheme {
    public class PrimitiveCsvLineToFields : Primitive
    {
        public override string Name()
        {
            return "csv-line->fields";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("csv-line->fields: not written yet", Array.Empty<object>());
        }
    }
}
