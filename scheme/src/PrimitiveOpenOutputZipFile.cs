/*
 * Creates a new zip archive on disk in Create mode and returns it inside a NativeValue so other
 * primitives can add entries; the archive is only complete once it is disposed.
 */
using System.IO.Compression;

namespace scheme {
    public class PrimitiveOpenOutputZipFile : Primitive
    {
        public override string Name()
        {
            return "open-output-zip-file";
        }

        public override string Info()
        {
            return "(" + Name() + " filename): creates a zip file to add entries to";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return new NativeValue(ZipFile.Open(new string(Value.AsString(arguments[0])), ZipArchiveMode.Create));
        }
    }
}
