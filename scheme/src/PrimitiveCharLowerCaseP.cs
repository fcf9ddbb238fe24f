/*
 * Returns char.IsLower of the one character argument, so only characters that Unicode classes as
 * lower-case letters give true; digits, punctuation and 'A' give false.
 */
namespace scheme {
    public class PrimitiveCharLowerCaseP : Primitive
    {
        public override string Name()
        {
            return "char-lower-case?";
        }

        public override string Info()
        {
            return "(" + Name() + " c): #t when the character c is a lower-case letter";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return char.IsLower(Value.AsChar(arguments[0]));
        }
    }
}
