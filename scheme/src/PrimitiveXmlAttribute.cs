/*
 * Implements xml-attribute. The native value wraps an XmlReader, and the named attribute is looked
 * up on the reader's current node.
 */
using System.Xml;

namespace scheme {
    public class PrimitiveXmlAttribute : Primitive
    {
        public override string Name()
        {
            return "xml-attribute";
        }

        public override string Info()
        {
            return "(" + Name() + " xml name): the value of an attribute of the node, #f when missing";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            var xml = (XmlReader)Value.AsNativeValue(arguments[0]).value;
            string value = xml.GetAttribute(new string(Value.AsString(arguments[1])));
            // GetAttribute returns null when the current node lacks the attribute. That case
            // becomes #f, and any other value becomes a fresh Scheme string.
            return value == null ? Value.F : value.ToCharArray();
        }
    }
}
