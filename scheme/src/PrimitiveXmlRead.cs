/*
 * Implements xml-read. It moves the wrapped XmlReader to its next node and returns Read's boolean,
 * which is false once the input is used up.
 */
using System.Xml;

namespace scheme {
    public class PrimitiveXmlRead : Primitive
    {
        public override string Name()
        {
            return "xml-read";
        }

        public override string Info()
        {
            return "(" + Name() + " xml): advances to the next node, #f at the end";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return ((XmlReader)Value.AsNativeValue(arguments[0]).value).Read();
        }
    }
}
