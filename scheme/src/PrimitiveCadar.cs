/*
 * Walks car, then cdr, then car through PrimHelp: for ((1 2) 3) the first car is (1 2), its cdr is
 * (2), and the last car gives 2.
 */
namespace scheme {
    public class PrimitiveCadar : Primitive
    {
        public override string Name()
        {
            return "cadar";
        }

        public override string Info()
        {
            return "(" + Name() + " x): (car (cdr (car x)))";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return PrimHelp.Car(PrimHelp.P(PrimHelp.Car(arguments[0])).cdr);
        }
    }
}
