/*
 * Implements zip-add-binary-entry. It adds a named entry to a ZipArchive held in a native value
 * and fills it with the bytes from a second native value.
 */
using System.IO.Compression;

namespace scheme {
    public class PrimitiveZipAddBinaryEntry : Primitive
    {
        public override string Name()
        {
            return "zip-add-binary-entry";
        }

        public override string Info()
        {
            return "(" + Name() + " zip name bytes): adds an entry holding bytes";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 3, 3);
            var zip = (ZipArchive)Value.AsNativeValue(arguments[0]).value;
            var entry = zip.CreateEntry(new string(Value.AsString(arguments[1])));
            // The using block disposes the entry stream before returning. That finishes the entry,
            // and a ZipArchive being created allows only one open entry stream at a time.
            using (var s = entry.Open())
                s.Write((byte[])Value.AsNativeValue(arguments[2]).value);
            return new Values();
        }
    }
}
