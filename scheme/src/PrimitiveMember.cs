/*
 * Implements member. It passes both arguments and Value.Equal to PrimHelp.Mem, which returns the
 * matching tail or #f.
 */
namespace scheme {
    public class PrimitiveMember : Primitive
    {
        public override string Name()
        {
            return "member";
        }

        public override string Info()
        {
            return "(" + Name() + " x list): the first tail of list whose car is equal? to x, else #f";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            return PrimHelp.Mem(arguments, Value.Equal);
        }
    }
}
