/*
 * Implements tan. Value.AsReal turns the argument into a double, and Math.Tan returns a double, so
 * the result is always inexact.
 */
namespace scheme {
    public class PrimitiveTan : Primitive
    {
        public override string Name()
        {
            return "tan";
        }

        public override string Info()
        {
            return "(" + Name() + " x): the tangent of x (radians)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Math.Tan(Value.AsReal(arguments[0]));
        }
    }
}
