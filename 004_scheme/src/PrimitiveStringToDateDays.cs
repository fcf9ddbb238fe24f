namespace scheme {
    public class PrimitiveStringToDateDays : Primitive
    {
        public override string Name()
        {
            return "string->date-days";
        }

        public override string Info()
        {
            return "(" + Name() + " s): the days from 1970-01-01 to the yyyymmdd[hh] or dd.mm.yyyy date s, #f when s is no such date";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            TimeSpan? t = Io.Date(arguments[0]);
            return t.HasValue ? (long)Math.Floor(t.Value.TotalDays) : Value.F;
        }
    }
}
