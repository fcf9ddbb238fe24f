/*
 * asin converts one number to a double with Value.AsReal and returns Math.Asin of it; an input
 * outside -1..1 gives NaN.
 */
namespace scheme {
    public class PrimitiveAsin : Primitive
    {
        public override string Name()
        {
            return "asin";
        }

        public override string Info()
        {
            return "(" + Name() + " x): the arc sine of x (radians)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Math.Asin(Value.AsReal(arguments[0]));
        }
    }
}
