/*
 * Implements truncate. The argument and Math.Truncate are handed to PrimHelp.Round.
 */
namespace scheme {
    public class PrimitiveTruncate : Primitive
    {
        public override string Name()
        {
            return "truncate";
        }

        public override string Info()
        {
            return "(" + Name() + " x): the integer part of x; an exact x stays exact, an inexact one inexact";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            // Math.Truncate rounds toward zero, so -2.7 gives -2 where floor would give -3.
            return PrimHelp.Round(arguments[0], Math.Truncate);
        }
    }
}
