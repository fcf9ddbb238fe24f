/*
 * Implements file-modification-timestamp. It subtracts the Unix epoch from the file's UTC
 * last-write time and returns TotalSeconds, a double that can carry fractional seconds.
 */
namespace scheme {
    public class PrimitiveFileModificationTimestamp : Primitive
    {
        public override string Name()
        {
            return "file-modification-timestamp";
        }

        public override string Info()
        {
            return "(" + Name() + " path): when the file was last written, in seconds since 1970 as a real";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            // Io.ExistingFile checks the path before the time is read.
            return (File.GetLastWriteTimeUtc(Io.ExistingFile(arguments[0])) - DateTime.UnixEpoch).TotalSeconds;
        }
    }
}
