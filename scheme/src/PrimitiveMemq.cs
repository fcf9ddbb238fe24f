/*
 * Implements memq by passing the arguments and the Value.Eqv predicate to PrimHelp.Mem.
 */
namespace scheme {
    public class PrimitiveMemq : Primitive
    {
        public override string Name()
        {
            return "memq";
        }

        public override string Info()
        {
            return "(" + Name() + " x list): the first tail of list whose car is eq? to x, else #f";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            return PrimHelp.Mem(arguments, Value.Eqv);
        }
    }
}
