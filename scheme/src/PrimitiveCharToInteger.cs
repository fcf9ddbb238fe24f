/*
 * Converts one character to its UTF-16 code unit and returns it as a long, so 'A' gives 65 and 'a'
 * gives 97.
 */
namespace scheme {
    public class PrimitiveCharToInteger : Primitive
    {
        public override string Name()
        {
            return "char->integer";
        }

        public override string Info()
        {
            return "(" + Name() + " c): the code of the character c";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return (long)Value.AsChar(arguments[0]);
        }
    }
}
