/*
 * Implements floor. It hands the argument and Math.Floor to PrimHelp.Round, which keeps exact
 * inputs exact.
 */
namespace scheme {
    public class PrimitiveFloor : Primitive
    {
        public override string Name()
        {
            return "floor";
        }

        public override string Info()
        {
            return "(" + Name() + " x): the largest integer not above x; an exact x stays exact, an inexact one inexact";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return PrimHelp.Round(arguments[0], Math.Floor);
        }
    }
}
