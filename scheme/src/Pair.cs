/*
 * A mutable cons cell with the list helpers the interpreter uses. Each walk follows cdr links
 * while Value.IsPair holds. So Length and ToList drop a dotted tail, and Nth stops at an improper
 * end.
 */
namespace scheme {
    public class Pair
    {
        public object car;
        public object cdr;
        // Where the reader found this list; null for pairs built at run time.
        public SourcePos pos;

        public Pair(object car, object cdr)
        {
            this.car = car;
            this.cdr = cdr;
        }

        public static Pair List(object[] items)
        {
            Pair result = Value.NIL;
            // Built from the back, so items [1, 2] give (1 2); an empty array gives Value.NIL.
            for (int i = items.Length - 1; i >= 0; --i)
                result = new Pair(items[i], result);
            return result;
        }

        public int Length()
        {
            int n = 0;
            for (object p = this; Value.IsPair(p); p = ((Pair)p).cdr)
                ++n;
            return n;
        }

        public object Nth(int i)
        {
            object p = this;
            for (; i > 0 && Value.IsPair(p); --i)
                p = ((Pair)p).cdr;
            // Reached when i is at least the number of pairs, e.g. Nth(2) on (a b).
            if (!Value.IsPair(p))
                throw new SchemeError("list index out of range", Array.Empty<object>());
            return ((Pair)p).car;
        }

        public List<object> ToList()
        {
            var result = new List<object>();
            for (object p = this; Value.IsPair(p); p = ((Pair)p).cdr)
                result.Add(((Pair)p).car);
            return result;
        }

        public override string ToString()
        {
            return Printer.Print(this, true);
        }
    }
}
