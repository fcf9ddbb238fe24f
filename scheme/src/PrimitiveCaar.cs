/*
 * Applies PrimHelp.Car twice, first to the argument and then to that result, so for the list ((1
 * 2) 3) the answer is 1.
 */
namespace scheme {
    public class PrimitiveCaar : Primitive
    {
        public override string Name()
        {
            return "caar";
        }

        public override string Info()
        {
            return "(" + Name() + " x): (car (car x))";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return PrimHelp.Car(PrimHelp.Car(arguments[0]));
        }
    }
}
