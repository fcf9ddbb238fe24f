/*
 * Implements list-ref, fetching element k of a list through Nth.
 */
namespace scheme {
    public class PrimitiveListRef : Primitive
    {
        public override string Name()
        {
            return "list-ref";
        }

        public override string Info()
        {
            return "(" + Name() + " list k): the element at index k of list";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            long k = Value.AsInteger(arguments[1]);
            // The index must fit in 0..int.MaxValue before it is narrowed for Nth. A negative or
            // huge k raises a SchemeError instead of being truncated.
            return Value.AsPair(arguments[0]).Nth(k >= 0 && k <= int.MaxValue ? (int)k : throw new SchemeError("bad index: ~a", new object[] { k }));
        }
    }
}
