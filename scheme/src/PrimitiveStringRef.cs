/*
 * Returns the character at an index of a string by indexing its char array with the long; an index
 * outside the array throws IndexOutOfRangeException.
 */
namespace scheme {
    public class PrimitiveStringRef : Primitive
    {
        public override string Name()
        {
            return "string-ref";
        }

        public override string Info()
        {
            return "(" + Name() + " s k): the character at index k of s";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            return Value.AsString(arguments[0])[Value.AsInteger(arguments[1])];
        }
    }
}
