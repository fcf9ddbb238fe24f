/*
 * Converts a date string to whole days since the epoch through Io.Date, or returns #f when Io.Date
 * yields no value.
 */
namespace scheme {
    public class PrimitiveStringToDateDays : Primitive
    {
        public override string Name()
        {
            return "string->date-days";
        }

        public override string Info()
        {
            return "(" + Name() + " s): days since 1970-01-01 of the yyyymmdd[hh] or dd.mm.yyyy date s, else #f";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            TimeSpan? t = Io.Date(arguments[0]);
            // Math.Floor rounds toward negative infinity, so a time half a day before the epoch
            // gives -1, not 0.
            return t.HasValue ? (long)Math.Floor(t.Value.TotalDays) : Value.F;
        }
    }
}
