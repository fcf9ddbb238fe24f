/*
 * Scheme predicate pair?, a thin wrapper that returns Value.IsPair of its one argument.
 */
namespace scheme {
    public class PrimitivePairP : Primitive
    {
        public override string Name()
        {
            return "pair?";
        }

        public override string Info()
        {
            return "(" + Name() + " v): #t when v is a pair";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Value.IsPair(arguments[0]);
        }
    }
}
