/*
 * Implements exact?, which returns #t exactly when Arith.Num yields a long; a double yields #f.
 */
namespace scheme {
    public class PrimitiveExactP : Primitive
    {
        public override string Name()
        {
            return "exact?";
        }

        public override string Info()
        {
            return "(" + Name() + " n): #t when the number n is exact (an integer)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            // Arith.Num validates the argument first, so the type test runs only on a value it
            // accepted.
            return Arith.Num(arguments[0], Name()) is long;
        }
    }
}
