/*
 * Converts a date string to whole seconds since the epoch through Io.Date, or returns #f when
 * Io.Date yields no value.
 */
namespace scheme {
    public class PrimitiveStringToDateSeconds : Primitive
    {
        public override string Name()
        {
            return "string->date-seconds";
        }

        public override string Info()
        {
            return "(" + Name() + " s): seconds since 1970-01-01 of the yyyymmdd[hh] or dd.mm.yyyy date s, else #f";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            TimeSpan? t = Io.Date(arguments[0]);
            // The cast truncates toward zero, unlike the floor used for days, so the two results
            // can disagree for times before the epoch.
            return t.HasValue ? (long)t.Value.TotalSeconds : Value.F;
        }
    }
}
