/*
 * Implements get-property-list. It turns each key/value entry of Io.Properties into a pair of char
 * arrays and collects the pairs into a list, keeping file order.
 */
namespace scheme {
    public class PrimitiveGetPropertyList : Primitive
    {
        public override string Name()
        {
            return "get-property-list";
        }

        public override string Info()
        {
            return "(" + Name() + " file): the alist of (key . value) strings of a key=value file";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Pair.List(Io.Properties(arguments[0]).Select(p => (object)new Pair(p[0].ToCharArray(), p[1].ToCharArray())).ToArray());
        }
    }
}
