/*
 * Splits a string by a separator through PrimHelp.Split, which is given the whole argument array,
 * and turns the parts into a Scheme list with PrimHelp.Strs.
 */
namespace scheme {
    public class PrimitiveStringSplit : Primitive
    {
        public override string Name()
        {
            return "string-split";
        }

        public override string Info()
        {
            return "(" + Name() + " s sep): the list of the parts of s between the separators sep (a string or char)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            return PrimHelp.Strs(PrimHelp.Split(arguments));
        }
    }
}
