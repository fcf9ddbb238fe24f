/*
 * Remainder of two exact integers, with the divisor obtained through PrimHelp.Divisor.
 */
namespace scheme {
    public class PrimitiveRemainder : Primitive
    {
        public override string Name()
        {
            return "remainder";
        }

        public override string Info()
        {
            return "(" + Name() + " a b): the remainder of a by b, with the sign of a";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            long a = Value.AsInteger(arguments[0]), b = PrimHelp.Divisor(arguments[1]);
            // C# % keeps the sign of the dividend, so -7 and 2 give -1, while 7 and -2 give 1.
            return a % b;
        }
    }
}
