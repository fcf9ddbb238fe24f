/*
 * Implements exact->inexact. A real argument is returned unchanged, and any other argument is read
 * as an integer and widened to a double, so 3 becomes 3.0.
 */
namespace scheme {
    public class PrimitiveExactToInexact : Primitive
    {
        public override string Name()
        {
            return "exact->inexact";
        }

        public override string Info()
        {
            return "(" + Name() + " n): converts n to an inexact number";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            if (Value.IsReal(arguments[0]))
                return arguments[0];
            else
                return (double)Value.AsInteger(arguments[0]);
        }
    }

}
