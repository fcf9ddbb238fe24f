namespace scheme {
    // Number arithmetic shared by the numeric primitives: integers stay exact, a real makes the
    // result inexact.
    public static class Arith
    {
        public static object Num(object o, string who)
        {
            if (o is long || o is double)
                return o;
            throw new SchemeError(who + ": not a number: ~s", new object[] { o });
        }

        public static object Add(object a, object b) => a is long x && b is long y ? x + y : (object)(Value.AsReal(a) + Value.AsReal(b));
        public static object Sub(object a, object b) => a is long x && b is long y ? x - y : (object)(Value.AsReal(a) - Value.AsReal(b));
        public static object Mul(object a, object b) => a is long x && b is long y ? x * y : (object)(Value.AsReal(a) * Value.AsReal(b));

        public static int Compare(object a, object b) =>
            a is long x && b is long y ? x.CompareTo(y) : Value.AsReal(a).CompareTo(Value.AsReal(b));

        // Folds the arguments from the first on.
        public static object Fold(string who, object[] args, Func<object, object, object> op)
        {
            object acc = Num(args[0], who);
            for (int i = 1; i < args.Length; ++i)
                acc = op(acc, Num(args[i], who));
            return acc;
        }

        // #t when every neighbouring pair of arguments is in the order test accepts.
        public static object Chain(string who, object[] args, Func<int, bool> test) =>
            PrimHelp.Chain(args, o => Num(o, who), Compare, test);
    }
}
