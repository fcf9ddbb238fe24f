/*
 * Opens a file as a forward-only XmlReader, wrapped in a NativeValue for other primitives to walk.
 */
using System.Xml;

namespace scheme {
    public class PrimitiveOpenXmlFile : Primitive
    {
        public override string Name()
        {
            return "open-xml-file";
        }

        public override string Info()
        {
            return "(" + Name() + " filename): opens a forward XML reader over a file";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            // IgnoreWhitespace drops insignificant whitespace nodes, so a walker meets elements
            // and text without the blank runs between tags.
            var settings = new XmlReaderSettings { IgnoreWhitespace = true };
            return new NativeValue(XmlReader.Create(new string(Value.AsString(arguments[0])), settings));
        }
    }
}
