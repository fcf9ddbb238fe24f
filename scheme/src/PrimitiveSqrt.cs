/*
 * Square root that stays exact when it can, and is inexact otherwise.
 */
namespace scheme {
    public class PrimitiveSqrt : Primitive
    {
        public override string Name()
        {
            return "sqrt";
        }

        public override string Info()
        {
            return "(" + Name() + " x): the square root of x, exact for an exact square";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            double r = Math.Sqrt(Value.AsReal(arguments[0]));
            // An exact integer whose truncated root squares back to it yields a long, so 16 gives
            // 4, while 10 gives the double near 3.162.
            return arguments[0] is long n && (long)r * (long)r == n ? (long)r : (object)r;
        }
    }
}
