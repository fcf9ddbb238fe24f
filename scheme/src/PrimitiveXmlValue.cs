/*
 * Implements xml-value. It returns the XmlReader's Value for the current node, such as text
 * content, as a Scheme string. Elements give an empty string.
 */
using System.Xml;

namespace scheme {
    public class PrimitiveXmlValue : Primitive
    {
        public override string Name()
        {
            return "xml-value";
        }

        public override string Info()
        {
            return "(" + Name() + " xml): the value of the node";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return ((XmlReader)Value.AsNativeValue(arguments[0]).value).Value.ToCharArray();
        }
    }
}
