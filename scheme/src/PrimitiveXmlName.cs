/*
 * Implements xml-name. It returns the qualified name of the XmlReader's current node as a Scheme
 * string; nodes such as text have an empty name.
 */
using System.Xml;

namespace scheme {
    public class PrimitiveXmlName : Primitive
    {
        public override string Name()
        {
            return "xml-name";
        }

        public override string Info()
        {
            return "(" + Name() + " xml): the name of the node";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return ((XmlReader)Value.AsNativeValue(arguments[0]).value).Name.ToCharArray();
        }
    }
}
