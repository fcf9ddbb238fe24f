/*
 * Implements not, returning the negation of Value.IsTrue for its one argument.
 */
namespace scheme {
    public class PrimitiveNot : Primitive
    {
        public override string Name()
        {
            return "not";
        }

        public override string Info()
        {
            return "(" + Name() + " v): #t when v is #f, else #f";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return !Value.IsTrue(arguments[0]);
        }
    }
}
