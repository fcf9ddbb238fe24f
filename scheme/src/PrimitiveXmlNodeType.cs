/*
 * Implements xml-node-type. It turns the XmlReader's current XmlNodeType into a lowercase,
 * hyphenated symbol.
 */
using System.Text.RegularExpressions;
using System.Xml;

namespace scheme {
    public class PrimitiveXmlNodeType : Primitive
    {
        public override string Name()
        {
            return "xml-node-type";
        }

        public override string Info()
        {
            return "(" + Name() + " xml): the node type as a symbol such as element, end-element, text";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            var xml = (XmlReader)Value.AsNativeValue(arguments[0]).value;
            string type = xml.NodeType.ToString();
            // The regex puts a hyphen before each capital that follows a lowercase letter, and the
            // result is then lowercased. So EndElement becomes end-element, SignificantWhitespace
            // becomes significant-whitespace, and Text becomes text.
            return Value.Intern(Regex.Replace(type, "(?<=[a-z])[A-Z]", "-$0").ToLowerInvariant());
        }
    }
}
