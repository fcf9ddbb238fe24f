/*
 * Returns char.IsUpper of the one character argument, so only characters that Unicode classes as
 * upper-case letters give true; digits, punctuation and 'a' give false.
 */
namespace scheme {
    public class PrimitiveCharUpperCaseP : Primitive
    {
        public override string Name()
        {
            return "char-upper-case?";
        }

        public override string Info()
        {
            return "(" + Name() + " c): #t when the character c is an upper-case letter";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return char.IsUpper(Value.AsChar(arguments[0]));
        }
    }
}
