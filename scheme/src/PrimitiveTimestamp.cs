/*
 * Implements timestamp, which gives the current UTC time as seconds since the Unix epoch.
 */
namespace scheme {
    public class PrimitiveTimestamp : Primitive
    {
        public override string Name()
        {
            return "timestamp";
        }

        public override string Info()
        {
            return "(" + Name() + "): the time in seconds since 1970-01-01 UTC as a real";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 0);
            // TotalSeconds keeps the fractional part. The result is therefore a double such as
            // 1.5e9 plus milliseconds, not a whole number.
            return (DateTime.UtcNow - DateTime.UnixEpoch).TotalSeconds;
        }
    }
}
