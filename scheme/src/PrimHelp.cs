/*
 * Argument helpers for primitives. They throw SchemeError on a non-pair or a zero divisor, and
 * they also cover list membership, chained comparisons, splitting and division that is exact where
 * possible.
 */
namespace scheme {
    // Logic shared by the list, char, string and integer primitives.
    public static class PrimHelp
    {
        public static Pair P(object o) => Value.IsPair(o) ? (Pair)o : throw new SchemeError("not a pair: ~s", new[] { o });

        public static object Car(object o) => P(o).car;

        /// <summary>
        /// Walks the list a[1], comparing a[0] with each car through eq. It returns the sublist at
        /// the first match, or false.
        /// </summary>
        public static object Mem(object[] a, Func<object, object, bool> eq)
        {
            for (object p = Value.AsPair(a[1]); Value.IsPair(p); p = ((Pair)p).cdr)
                if (eq(a[0], ((Pair)p).car))
                    return p;
            return false;
        }

        // #t when every neighbouring pair of arguments, converted, compares as test accepts.
        public static object Chain<T>(object[] a, Func<object, T> conv, Comparison<T> cmp, Func<int, bool> test)
        {
            T[] v = a.Select(conv).ToArray();
            // Only neighbours are compared. With test r < 0, values 1, 2, 2 fail at the second
            // comparison. With fewer than two values the loop is empty and the result is true.
            for (int i = 0; i + 1 < v.Length; ++i)
                if (!test(cmp(v[i], v[i + 1])))
                    return false;
            return true;
        }

        public static object Chars(object[] a, Func<int, bool> test) => Chain(a, Value.AsChar, (x, y) => x.CompareTo(y), test);

        /// <summary>
        /// Ordinal comparison of the chars, so "B" sorts before "a".
        /// </summary>
        public static object Strings(object[] a, Func<int, bool> test) => Chain(a, Value.AsString, (x, y) => x.AsSpan().SequenceCompareTo(y), test);

        // A string, char or symbol as text.
        public static string Str(object o) => o is char c ? c.ToString() : o as string ?? new string(Value.AsString(o));

        public static Pair Strs(IEnumerable<string> s) => Pair.List(s.Select(x => (object)x.ToCharArray()).ToArray());

        public static string[] Split(object[] a) => new string(Value.AsString(a[0])).Split(Str(a[1]));

        public static long Divisor(object o)
        {
            long d = Value.AsInteger(o);
            return d != 0 ? d : throw new SchemeError("division by zero", Array.Empty<object>());
        }

        public static object Div(object a, object b)
        {
            if (!(a is long x && b is long))
                return Value.AsReal(a) / Value.AsReal(b);
            long y = Divisor(b);
            // Stays exact when nothing remains, e.g. 6 and 3 give 2L; otherwise a double, e.g. 7
            // and 2 give 3.5.
            return x % y == 0 ? x / y : (object)((double)x / y);
        }

        /// <summary>
        /// A long is already whole and is returned unchanged; other values pass through f as
        /// doubles.
        /// </summary>
        public static object Round(object x, Func<double, double> f) => x is long ? x : f(Value.AsReal(x));
    }
}
