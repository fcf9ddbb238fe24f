/*
 * Implements modulo on exact integers. The divisor comes from PrimHelp.Divisor, and the result
 * takes the sign of b.
 */
namespace scheme {
    public class PrimitiveModulo : Primitive
    {
        public override string Name()
        {
            return "modulo";
        }

        public override string Info()
        {
            return "(" + Name() + " a b): a modulo b, with the sign of b";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            long a = Value.AsInteger(arguments[0]), b = PrimHelp.Divisor(arguments[1]);
            long r = a % b;
            // C# % keeps the dividend's sign, so a non-zero remainder with the wrong sign is
            // shifted by b. For -7 and 3, r is -1, and the result is -1 + 3 = 2.
            return r != 0 && (r < 0) != (b < 0) ? r + b : r;
        }
    }
}
