/*
 * Returns char.IsWhiteSpace of the one character argument, which counts Unicode separators such as
 * tab, newline and non-breaking space as well as the ordinary space.
 */
namespace scheme {
    public class PrimitiveCharWhitespaceP : Primitive
    {
        public override string Name()
        {
            return "char-whitespace?";
        }

        public override string Info()
        {
            return "(" + Name() + " c): #t when the character c is white space";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return char.IsWhiteSpace(Value.AsChar(arguments[0]));
        }
    }
}
