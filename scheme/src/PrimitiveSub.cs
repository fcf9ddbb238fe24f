/*
 * Implements the - primitive. A single argument is negated, and two or more are combined by
 * Arith.Fold with Arith.Sub.
 */
namespace scheme {
    public class PrimitiveSub : Primitive
    {
        public override string Name()
        {
            return "-";
        }

        public override string Info()
        {
            return "(" + Name() + " n ...): returns n minus the others, or the negation of a single n";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, -1);
            // One argument is subtracted from exact zero, so (- 5) becomes Arith.Sub(0, 5), which
            // is -5. Arith.Num gets the primitive's name along with the value.
            return arguments.Length == 1 ? Arith.Sub(0L, Arith.Num(arguments[0], Name())) : Arith.Fold(Name(), arguments, Arith.Sub);
        }
    }
}
