/*
 * Takes exactly two arguments and returns a newly allocated Pair built from them in order, so two
 * calls with equal arguments never return the same object.
 */
namespace scheme {
    public class PrimitiveCons : Primitive
    {
        public override string Name()
        {
            return "cons";
        }

        public override string Info()
        {
            return "(" + Name() + " a b): returns a new pair of a and b";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            return new Pair(arguments[0], arguments[1]);
        }
    }
}
