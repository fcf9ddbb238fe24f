/*
 * Sine of a number in radians; Value.AsReal turns the argument into a double, so the result is
 * always inexact, even for (sin 0).
 */
namespace scheme {
    public class PrimitiveSin : Primitive
    {
        public override string Name()
        {
            return "sin";
        }

        public override string Info()
        {
            return "(" + Name() + " x): the sine of x (radians)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Math.Sin(Value.AsReal(arguments[0]));
        }
    }
}
