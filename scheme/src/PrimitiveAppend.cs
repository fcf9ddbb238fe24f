/*
 * append copies every list argument except the last and links them in front of the last one. The
 * last is shared, not copied, and may be any value.
 */
namespace scheme {
    public class PrimitiveAppend : Primitive
    {
        public override string Name()
        {
            return "append";
        }

        public override string Info()
        {
            return "(" + Name() + " list ... last): a list of the elements of the lists followed by last (any value)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, -1);
            object r = arguments.Length > 0 ? arguments[^1] : Value.NIL;
            // Working backwards from the second-to-last list keeps the order: lists (1), (2) and
            // then 3 give (1 2 . 3).
            for (int i = arguments.Length - 2; i >= 0; --i) {
                var items = Value.AsPair(arguments[i]).ToList();
                for (int j = items.Count - 1; j >= 0; --j)
                    r = new Pair(items[j], r);
            }
            return r;
        }
    }
}
