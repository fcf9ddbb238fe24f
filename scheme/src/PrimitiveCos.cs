/*
 * Converts the one argument with Value.AsReal and returns Math.Cos of it, treating the value as
 * radians, so (cos 0) gives 1.0.
 */
namespace scheme {
    public class PrimitiveCos : Primitive
    {
        public override string Name()
        {
            return "cos";
        }

        public override string Info()
        {
            return "(" + Name() + " x): the cosine of x (radians)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Math.Cos(Value.AsReal(arguments[0]));
        }
    }
}
