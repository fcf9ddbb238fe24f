/*
 * Passes its two arguments to Value.Equal, so the recursion over strings, lists and vectors
 * happens there rather than in this primitive.
 */
namespace scheme {
    public class PrimitiveEqualP : Primitive
    {
        public override string Name()
        {
            return "equal?";
        }

        public override string Info()
        {
            return "(" + Name() + " a b): #t when a and b are eqv?, or strings, lists or vectors of equal? contents";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            return Value.Equal(arguments[0], arguments[1]);
        }
    }
}
