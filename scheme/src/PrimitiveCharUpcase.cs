/*
 * Upper-cases one character with char.ToUpperInvariant, so the current culture plays no part; 'a'
 * becomes 'A' and a character with no upper-case form comes back unchanged.
 */
namespace scheme {
    public class PrimitiveCharUpcase : Primitive
    {
        public override string Name()
        {
            return "char-upcase";
        }

        public override string Info()
        {
            return "(" + Name() + " c): the upper-case form of the character c";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return char.ToUpperInvariant(Value.AsChar(arguments[0]));
        }
    }
}
