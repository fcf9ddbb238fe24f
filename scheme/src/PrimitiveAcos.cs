/*
 * acos converts one number to a double with Value.AsReal and returns Math.Acos of it; an input
 * outside -1..1 gives NaN.
 */
namespace scheme {
    public class PrimitiveAcos : Primitive
    {
        public override string Name()
        {
            return "acos";
        }

        public override string Info()
        {
            return "(" + Name() + " x): the arc cosine of x (radians)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Math.Acos(Value.AsReal(arguments[0]));
        }
    }
}
