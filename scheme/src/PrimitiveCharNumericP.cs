/*
 * Returns char.IsDigit of the one character argument, which accepts Unicode decimal digits from
 * any script, not only '0' through '9'.
 */
namespace scheme {
    public class PrimitiveCharNumericP : Primitive
    {
        public override string Name()
        {
            return "char-numeric?";
        }

        public override string Info()
        {
            return "(" + Name() + " c): #t when the character c is a digit";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return char.IsDigit(Value.AsChar(arguments[0]));
        }
    }
}
