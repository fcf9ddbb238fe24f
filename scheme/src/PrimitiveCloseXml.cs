/*
 * Casts the wrapped native value of its one argument to XmlReader and disposes it; any other
 * wrapped type fails the cast, and on success the call returns empty Values.
 */
using System.Xml;

namespace scheme {
    public class PrimitiveCloseXml : Primitive
    {
        public override string Name()
        {
            return "close-xml";
        }

        public override string Info()
        {
            return "(" + Name() + " xml): closes a reader that open-xml-file opened";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            ((XmlReader)Value.AsNativeValue(arguments[0]).value).Dispose();
            return new Values();
        }
    }
}
