/*
 * Implements number->string. It checks the argument with Arith.Num and prints it with
 * Printer.Print in display mode (false), returning a char array.
 */
namespace scheme {
    public class PrimitiveNumberToString : Primitive
    {
        public override string Name()
        {
            return "number->string";
        }

        public override string Info()
        {
            return "(" + Name() + " n): the text of the number n as display prints it";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Printer.Print(Arith.Num(arguments[0], Name()), false).ToCharArray();
        }
    }
}
