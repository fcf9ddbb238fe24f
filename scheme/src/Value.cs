/*
 * Maps Scheme data onto plain .NET objects: long and double numbers, char[] strings, interned
 * string symbols, object[] vectors, and Pair cells ending in one shared NIL instance. The type
 * tests, checked casts and eqv?/equal? comparisons all work on these boxed objects. Every As
 * helper turns a wrong type into a SchemeError naming the expected kind. EqualComparer carries
 * equal? over to dictionary keys.
 */
using System.IO;

namespace scheme {
    public static class Value
    {
        /// <summary>
        /// The empty list is one shared Pair instance, so emptiness is tested by reference, and
        /// IsPair must exclude it even though it is a Pair.
        /// </summary>
        public static readonly Pair NIL = new Pair(null, null);
        public static readonly object T = true;
        public static readonly object F = false;
        // The end-of-file object returned by the readers.
        public static readonly object EOF = new Values(Array.Empty<object>());

        public static bool IsNil(object o) => ReferenceEquals(o, NIL);
        public static bool IsPair(object o) => o is Pair && !ReferenceEquals(o, NIL);
        /// <summary>
        /// Only a boxed false is false; zero, NIL and empty strings all count as true here.
        /// </summary>
        public static bool IsTrue(object o) => !(o is bool b) || b;
        public static bool IsBoolean(object o) => o is bool;
        public static bool IsString(object o) => o is char[];
        public static bool IsSymbol(object o) => o is string;
        public static bool IsInteger(object o) => o is long;
        public static bool IsReal(object o) => o is double;
        public static bool IsNumber(object o) => o is long || o is double;
        public static bool IsChar(object o) => o is char;
        public static bool IsVector(object o) => o is object[];
        public static bool IsLambda(object o) => o is Lambda;
        public static bool IsPrimitive(object o) => o is Primitive;
        public static bool IsNativeValue(object o) => o is NativeValue;
        public static bool IsInputPort(object o) => o is TextStream;
        public static bool IsOutputPort(object o) => o is TextWriter;
        public static bool IsDict(object o) => o is Dictionary<object, object>;
        /// <summary>
        /// Only the shared EOF instance matches; any other empty Values is a result with no values,
        /// not end of file.
        /// </summary>
        public static bool IsEOF(object o) => ReferenceEquals(o, EOF);

        /// <summary>
        /// Symbols are .NET strings that Eqv compares by reference, so a name must pass through
        /// here for two equal names to be eqv.
        /// </summary>
        public static string Intern(string name) => string.Intern(name);

        private static T As<T>(object o, string what)
        {
            if (o is T t)
                return t;
            // A null argument is reported as NIL, so the message shows the empty list rather than
            // nothing.
            throw new SchemeError("not a " + what + ": ~s", new object[] { o ?? NIL });
        }

        /// <summary>
        /// NIL is a Pair, so the empty list passes this check while IsPair rejects it.
        /// </summary>
        public static Pair AsPair(object o) => As<Pair>(o, "list");
        public static char[] AsString(object o) => As<char[]>(o, "string");
        public static string AsSymbol(object o) => As<string>(o, "symbol");
        public static long AsInteger(object o) => As<long>(o, "integer");
        public static char AsChar(object o) => As<char>(o, "character");
        public static bool AsBoolean(object o) => As<bool>(o, "boolean");
        public static object[] AsVector(object o) => As<object[]>(o, "vector");
        public static Lambda AsLambda(object o) => As<Lambda>(o, "lambda");
        public static Primitive AsPrimitive(object o) => As<Primitive>(o, "primitive");
        public static NativeValue AsNativeValue(object o) => As<NativeValue>(o, "native value");
        public static TextStream AsInputPort(object o) => As<TextStream>(o, "input port");
        public static TextWriter AsOutputPort(object o) => As<TextWriter>(o, "output port");
        public static Dictionary<object, object> AsDict(object o) => As<Dictionary<object, object>>(o, "dictionary");

        // Integers widen to reals.
        public static double AsReal(object o)
        {
            if (o is long l)
                return l;
            return As<double>(o, "number");
        }

        public static bool Eqv(object a, object b)
        {
            if (ReferenceEquals(a, b))
                return true;
            // Boxed Equals also needs the same type: Eqv(1L, 1.0) is false because long.Equals
            // sees a double.
            if (a is long || a is double || a is char || a is bool)
                return a.Equals(b);
            return false;
        }

        public static bool Equal(object a, object b)
        {
            // Walks the list spine by looping on the cdrs and recurses only into cars and vector
            // elements, so long lists do not deepen the stack. Two NILs end the loop through the
            // reference check in Eqv; NIL against a pair fails IsPair.
            while (true) {
                if (Eqv(a, b))
                    return true;
                // Strings are mutable arrays, so equal? compares their contents where eqv? needs
                // the very same array.
                if (a is char[] sa && b is char[] sb)
                    return sa.AsSpan().SequenceEqual(sb);
                if (a is object[] va && b is object[] vb) {
                    if (va.Length != vb.Length)
                        return false;
                    for (int i = 0; i < va.Length; ++i)
                        if (!Equal(va[i], vb[i]))
                            return false;
                    return true;
                }
                if (!IsPair(a) || !IsPair(b) || !Equal(((Pair)a).car, ((Pair)b).car))
                    return false;
                a = ((Pair)a).cdr;
                b = ((Pair)b).cdr;
            }
        }

        // Keys compared as equal? does, so that strings and lists work as dictionary keys.
        public class EqualComparer : IEqualityComparer<object>
        {
            public static readonly EqualComparer Instance = new EqualComparer();

            public new bool Equals(object a, object b) => Equal(a, b);

            /// <summary>
            /// Hashes agree for any two values Equal accepts: strings hash by content, a pair only
            /// by its first car, and a vector by its first element and length. Keys sharing these
            /// collide and are told apart by Equals; (1 2) and (1 3) both hash to hash(1)*31+7.
            /// </summary>
            public int GetHashCode(object o)
            {
                if (o is char[] s)
                    return new string(s).GetHashCode();
                // NIL is a Pair that IsPair rejects, so the empty list hashes to 0.
                if (o is Pair p)
                    return IsPair(p) ? GetHashCode(p.car) * 31 + 7 : 0;
                if (o is object[] v)
                    return v.Length == 0 ? 1 : GetHashCode(v[0]) * 17 + v.Length;
                return o.GetHashCode();
            }
        }
    }
}
