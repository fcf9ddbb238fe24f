/*
 * Implements timestamp->string. It turns epoch seconds, as produced by timestamp, into local-time
 * text with a .NET custom date format string.
 */
using System.Globalization;

namespace scheme {
    public class PrimitiveTimestampToString : Primitive
    {
        public override string Name()
        {
            return "timestamp->string";
        }

        public override string Info()
        {
            return "(" + Name() + " seconds format?): the local time as text (.NET format, default yyyy-MM-dd HH:mm:ss)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 2);
            // The seconds are added to the UTC epoch and then shifted to the machine's time zone.
            // For example, 0 gives 1970-01-01 00:00:00 UTC, printed as that instant's local time.
            var time = DateTime.UnixEpoch.AddSeconds(Value.AsReal(arguments[0])).ToLocalTime();
            // The invariant culture keeps month names and digits the same whatever the machine's
            // locale. An invalid format makes ToString throw.
            return time.ToString(arguments.Length > 1 ? Io.S(arguments[1]) : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture).ToCharArray();
        }
    }
}
