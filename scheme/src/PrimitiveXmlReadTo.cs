/*
 * Implements xml-read-to. It skips forward with XmlReader.ReadToFollowing to the next element
 * whose qualified name matches, and returns whether one was found.
 */
using System.Xml;

namespace scheme {
    public class PrimitiveXmlReadTo : Primitive
    {
        public override string Name()
        {
            return "xml-read-to";
        }

        public override string Info()
        {
            return "(" + Name() + " xml name): advances to the next element name, #f when none";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            var xml = (XmlReader)Value.AsNativeValue(arguments[0]).value;
            // The name is compared exactly as given, so "a:item" and "item" are different names.
            // On false the reader has consumed the rest of the input.
            return xml.ReadToFollowing(new string(Value.AsString(arguments[1])));
        }
    }
}
