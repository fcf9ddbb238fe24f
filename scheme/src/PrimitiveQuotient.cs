/*
 * Integer quotient of two exact integers, with the divisor obtained through PrimHelp.Divisor.
 */
namespace scheme {
    public class PrimitiveQuotient : Primitive
    {
        public override string Name()
        {
            return "quotient";
        }

        public override string Info()
        {
            return "(" + Name() + " a b): the integer quotient of a by b, truncated toward zero";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            long a = Value.AsInteger(arguments[0]), b = PrimHelp.Divisor(arguments[1]);
            // C# long division truncates toward zero, so -7 and 2 give -3, not -4.
            return a / b;
        }
    }
}
