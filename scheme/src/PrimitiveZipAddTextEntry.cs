/*
 * Implements zip-add-text-entry. It creates a named entry in the wrapped ZipArchive and writes a
 * Scheme string into it as text.
 */
using System.IO.Compression;

namespace scheme {
    public class PrimitiveZipAddTextEntry : Primitive
    {
        public override string Name()
        {
            return "zip-add-text-entry";
        }

        public override string Info()
        {
            return "(" + Name() + " zip name text): adds an entry holding text as UTF-8";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 3, 3);
            var zip = (ZipArchive)Value.AsNativeValue(arguments[0]).value;
            var entry = zip.CreateEntry(new string(Value.AsString(arguments[1])));
            // A StreamWriter built on a stream without an encoding writes UTF-8 without a
            // byte-order mark. Disposing it flushes the text and closes the entry stream.
            using (var w = new StreamWriter(entry.Open()))
                w.Write(Value.AsString(arguments[2]));
            return new Values();
        }
    }
}
