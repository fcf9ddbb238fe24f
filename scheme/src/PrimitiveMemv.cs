/*
 * Implements memv by passing the arguments and the Value.Eqv predicate to PrimHelp.Mem.
 */
namespace scheme {
    public class PrimitiveMemv : Primitive
    {
        public override string Name()
        {
            return "memv";
        }

        public override string Info()
        {
            return "(" + Name() + " x list): the first tail of list whose car is eqv? to x, else #f";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            return PrimHelp.Mem(arguments, Value.Eqv);
        }
    }
}
