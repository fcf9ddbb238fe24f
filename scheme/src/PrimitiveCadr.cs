/*
 * Returns the second element by taking the cdr of the argument and then PrimHelp.Car of it; for (1
 * 2 3) the cdr is (2 3) and the result is 2.
 */
namespace scheme {
    public class PrimitiveCadr : Primitive
    {
        public override string Name()
        {
            return "cadr";
        }

        public override string Info()
        {
            return "(" + Name() + " x): (car (cdr x))";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return PrimHelp.Car(PrimHelp.P(arguments[0]).cdr);
        }
    }
}
