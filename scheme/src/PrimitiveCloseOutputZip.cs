/*
 * Casts the wrapped native value to ZipArchive and disposes it; for an archive opened for writing,
 * disposal is the point at which the archive contents get written out, and the call then returns
 * empty Values.
 */
using System.IO.Compression;

namespace scheme {
    public class PrimitiveCloseOutputZip : Primitive
    {
        public override string Name()
        {
            return "close-output-zip";
        }

        public override string Info()
        {
            return "(" + Name() + " zip): writes and closes a zip that open-output-zip-file opened";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            ((ZipArchive)Value.AsNativeValue(arguments[0]).value).Dispose();
            return new Values();
        }
    }
}
