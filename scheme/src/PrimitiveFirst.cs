/*
 * Implements first, which returns the car of its one argument through PrimHelp.Car.
 */
namespace scheme {
    public class PrimitiveFirst : Primitive
    {
        public override string Name()
        {
            return "first";
        }

        public override string Info()
        {
            return "(" + Name() + " list): the first element of list";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return PrimHelp.Car(arguments[0]);
        }
    }
}
