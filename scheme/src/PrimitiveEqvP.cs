/*
 * Passes its two arguments to Value.Eqv and returns the result; the rules for identity, numbers
 * and characters are all decided there, not in this primitive.
 */
namespace scheme {
    public class PrimitiveEqvP : Primitive
    {
        public override string Name()
        {
            return "eqv?";
        }

        public override string Info()
        {
            return "(" + Name() + " a b): #t when a and b are the same object, or equal numbers or chars of one exactness";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            return Value.Eqv(arguments[0], arguments[1]);
        }
    }
}
