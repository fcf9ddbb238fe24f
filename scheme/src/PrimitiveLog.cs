/*
 * Implements log. One argument gives the natural logarithm; a second gives the logarithm to that
 * base, for example (log 8 2) is 3.0. Both arguments are converted to doubles.
 */
namespace scheme {
    public class PrimitiveLog : Primitive
    {
        public override string Name()
        {
            return "log";
        }

        public override string Info()
        {
            return "(" + Name() + " x [base]): the natural logarithm of x, or its logarithm to base";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 2);
            double x = Value.AsReal(arguments[0]);
            return arguments.Length == 1 ? Math.Log(x) : Math.Log(x, Value.AsReal(arguments[1]));
        }
    }
}
