/*
 * Implements file-bytes, which reads the whole file named by its one string argument and returns
 * the bytes wrapped in NativeValue.
 */
using scheme;

namespace torviren.cli {
    // The scripts' --archive zips written files, xlsx too, with zip-add-binary-entry.
    public class PrimitiveFileBytes : Primitive
    {
        public override string Name()
        {
            return "file-bytes";
        }

        public override string Info()
        {
            return "(" + Name() + " path): the bytes of the file as a native byte array";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return new NativeValue(File.ReadAllBytes(new string(Value.AsString(arguments[0]))));
        }
    }
}
