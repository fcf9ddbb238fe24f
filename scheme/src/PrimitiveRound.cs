/*
 * Rounds a number to the nearest integer by passing Math.Round to PrimHelp.Round.
 */
namespace scheme {
    public class PrimitiveRound : Primitive
    {
        public override string Name()
        {
            return "round";
        }

        public override string Info()
        {
            return "(" + Name() + " x): the integer nearest to x (ties to even); an exact x stays exact, an inexact one inexact";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            // Math.Round without a mode rounds midpoints to even, so 2.5 becomes 2 and 3.5 becomes
            // 4.
            return PrimHelp.Round(arguments[0], Math.Round);
        }
    }
}
