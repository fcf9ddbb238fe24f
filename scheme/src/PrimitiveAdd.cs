/*
 * + sums any count of numbers through Arith.Fold with Arith.Add; with no arguments it returns the
 * integer 0.
 */
namespace scheme {
    public class PrimitiveAdd : Primitive
    {
        public override string Name()
        {
            return "+";
        }

        public override string Info()
        {
            return "(" + Name() + " n ...): returns the sum of the numbers";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, -1);
            return arguments.Length == 0 ? 0L : Arith.Fold(Name(), arguments, Arith.Add);
        }
    }
}
