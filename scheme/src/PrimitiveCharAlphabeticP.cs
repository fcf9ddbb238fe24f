/*
 * Converts the single argument with Value.AsChar and returns char.IsLetter of it, so any Unicode
 * letter counts, not just ASCII ones such as 'a' or 'Z'.
 */
namespace scheme {
    public class PrimitiveCharAlphabeticP : Primitive
    {
        public override string Name()
        {
            return "char-alphabetic?";
        }

        public override string Info()
        {
            return "(" + Name() + " c): #t when the character c is a letter";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return char.IsLetter(Value.AsChar(arguments[0]));
        }
    }
}
