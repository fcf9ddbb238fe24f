/*
 * atan with one argument returns Math.Atan of it. With two it returns Math.Atan2(y, x), which
 * picks the quadrant, e.g. y 1 and x -1 give 3π/4.
 */
namespace scheme {
    public class PrimitiveAtan : Primitive
    {
        public override string Name()
        {
            return "atan";
        }

        public override string Info()
        {
            return "(" + Name() + " y [x]): the arc tangent of y, or of y/x in the quadrant of (x, y)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 2);
            double y = Value.AsReal(arguments[0]);
            return arguments.Length == 1 ? Math.Atan(y) : Math.Atan2(y, Value.AsReal(arguments[1]));
        }
    }
}
