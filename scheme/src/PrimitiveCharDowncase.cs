/*
 * Lower-cases one character with char.ToLowerInvariant, so the current culture plays no part; 'A'
 * becomes 'a' and a character with no lower-case form comes back unchanged.
 */
namespace scheme {
    public class PrimitiveCharDowncase : Primitive
    {
        public override string Name()
        {
            return "char-downcase";
        }

        public override string Info()
        {
            return "(" + Name() + " c): the lower-case form of the character c";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return char.ToLowerInvariant(Value.AsChar(arguments[0]));
        }
    }
}
