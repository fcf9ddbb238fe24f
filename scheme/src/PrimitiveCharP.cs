/*
 * Returns whatever Value.IsChar reports for the single argument without converting it first,
 * unlike the char primitives that call Value.AsChar.
 */
namespace scheme {
    public class PrimitiveCharP : Primitive
    {
        public override string Name()
        {
            return "char?";
        }

        public override string Info()
        {
            return "(" + Name() + " v): #t when v is a character";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Value.IsChar(arguments[0]);
        }
    }
}
