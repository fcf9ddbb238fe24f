/*
 * Converts the one argument with Value.AsPair, and when Value.IsPair rejects the result it raises
 * a SchemeError about an empty list instead of reading the cdr field.
 */
namespace scheme {
    public class PrimitiveCdr : Primitive
    {
        public override string Name()
        {
            return "cdr";
        }

        public override string Info()
        {
            return "(" + Name() + " pair): returns the rest of pair";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            Pair p = Value.AsPair(arguments[0]);
            if (!Value.IsPair(p))
                throw new SchemeError("cdr: empty list", Array.Empty<object>());
            return p.cdr;
        }
    }
}
