/*
 * Implements integer?. It accepts a long, or a double with no fractional part. Any non-number
 * gives #f rather than an error.
 */
namespace scheme {
    public class PrimitiveIntegerP : Primitive
    {
        public override string Name()
        {
            return "integer?";
        }

        public override string Info()
        {
            return "(" + Name() + " v): #t when v is an integer, exact or inexact";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            // double.IsInteger is false for NaN and for infinities, so those give #f.
            return arguments[0] is long || arguments[0] is double d && double.IsInteger(d);
        }
    }
}
