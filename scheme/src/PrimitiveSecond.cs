/*
 * Returns the second element of a list by taking the car of the cdr of its first pair, through
 * PrimHelp.P and PrimHelp.Car.
 */
namespace scheme {
    public class PrimitiveSecond : Primitive
    {
        public override string Name()
        {
            return "second";
        }

        public override string Info()
        {
            return "(" + Name() + " list): the second element of list";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return PrimHelp.Car(PrimHelp.P(arguments[0]).cdr);
        }
    }
}
