/*
 * Implements >. Arith.Chain compares the numbers, and the predicate accepts only a positive
 * comparison result.
 */
namespace scheme {
    public class PrimitiveNumgreater : Primitive
    {
        public override string Name()
        {
            return ">";
        }

        public override string Info()
        {
            return "(" + Name() + " n1 n2 ...): #t when the numbers are decreasing";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, -1);
            return Arith.Chain(Name(), arguments, c => c > 0);
        }
    }
}
