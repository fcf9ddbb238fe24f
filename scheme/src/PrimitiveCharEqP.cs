/*
 * Accepts one or more characters and passes them to PrimHelp.Chars along with a predicate that
 * accepts only a comparison value of zero, which gives the equality test.
 */
namespace scheme {
    public class PrimitiveCharEqP : Primitive
    {
        public override string Name()
        {
            return "char=?";
        }

        public override string Info()
        {
            return "(" + Name() + " c1 c2 ...): #t when the characters are equal by code";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, -1);
            return PrimHelp.Chars(arguments, c => c == 0);
        }
    }
}
