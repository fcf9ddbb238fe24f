/*
 * Implements expt. The result is a double, except when the base is exact, the exponent is an exact
 * non-negative integer, and the real result stays under 4e18; then it is computed exactly.
 */
namespace scheme {
    public class PrimitiveExpt : Primitive
    {
        public override string Name()
        {
            return "expt";
        }

        public override string Info()
        {
            return "(" + Name() + " x y): x to the power y, exact for integers x and y >= 0";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            object a = Arith.Num(arguments[0], Name()), b = Arith.Num(arguments[1], Name());
            double p = Math.Pow(Value.AsReal(a), Value.AsReal(b));
            // The double power is computed first and serves as a size guard, so the long loop
            // below runs only when the result fits in a long.
            if (!(a is long x && b is long n && n >= 0 && Math.Abs(p) < 4e18))
                return p;
            // Square-and-multiply over the exponent's bits. For 2^10, r becomes 4 at n=5 and 1024
            // at n=1.
            long r = 1;
            for (; n > 0; n >>= 1, x *= x)
                if ((n & 1) == 1)
                    r *= x;
            return r;
        }
    }
}
