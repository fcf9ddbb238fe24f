/*
 * Compares strings through PrimHelp.Strings, whose predicate receives a comparison result c; here
 * it holds for c of zero or above, which gives string>=?.
 */
namespace scheme {
    public class PrimitiveStringGreaterEqP : Primitive
    {
        public override string Name()
        {
            return "string>=?";
        }

        public override string Info()
        {
            return "(" + Name() + " s1 s2 ...): #t when the strings are non-increasing (ordinal order)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, -1);
            return PrimHelp.Strings(arguments, c => c >= 0);
        }
    }
}
