/*
 * Rounds one argument upward by passing Math.Ceiling to PrimHelp.Round as the rounding function;
 * Math.Ceiling turns 2.1 into 3 and -2.1 into -2.
 */
namespace scheme {
    public class PrimitiveCeiling : Primitive
    {
        public override string Name()
        {
            return "ceiling";
        }

        public override string Info()
        {
            return "(" + Name() + " x): the smallest integer not below x; an exact x stays exact, an inexact one inexact";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return PrimHelp.Round(arguments[0], Math.Ceiling);
        }
    }
}
