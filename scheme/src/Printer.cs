/*
 * Formats values by their .NET type: booleans, longs, doubles, chars, char-array strings, string
 * symbols, pairs, object-array vectors, Values, output ports and dictionaries. The public Print
 * creates one StringBuilder, and the private overload recurses into it for lists, vectors and
 * multiple values. The write flag passes down unchanged, so nested strings and chars are quoted
 * the same way as top-level ones. Number is public and formats reals so they read back as reals.
 */
using System.Globalization;
using System.IO;
using System.Text;

namespace scheme {
    // The text of a value: as display shows it, or as write writes it so that read takes it back.
    public static class Printer
    {
        /// <summary>
        /// Returns display text when write is false, and readable text when it is true. For
        /// example, "a\"b" displays as a"b and writes as "a\"b".
        /// </summary>
        public static string Print(object o, bool write)
        {
            var sb = new StringBuilder();
            Print(sb, o, write);
            return sb.ToString();
        }

        private static void Print(StringBuilder sb, object o, bool write)
        {
            switch (o) {
            // This case catches a .NET null, which is separate from the empty list. Without it the
            // default branch would call ToString on null.
            case null:
                sb.Append("#<null>");
                break;
            case bool b:
                sb.Append(b ? "#t" : "#f");
                break;
            case long l:
                sb.Append(l.ToString(CultureInfo.InvariantCulture));
                break;
            case double d:
                sb.Append(Number(d));
                break;
            case char c:
                sb.Append(write ? CharName(c) : c.ToString());
                break;
            // Scheme strings are char arrays. Display appends the chars raw, and write delegates
            // to WriteString for quotes and escapes.
            case char[] s:
                if (write)
                    WriteString(sb, s);
                else
                    sb.Append(s);
                break;
            // A .NET string is a symbol and prints as its bare name in both modes.
            case string sym:
                sb.Append(sym);
                break;
            case Pair p:
                PrintList(sb, p, write);
                break;
            // Object arrays are vectors. For example, a three-element vector prints as #(1 2 3),
            // and an empty one as #().
            case object[] v:
                sb.Append("#(");
                for (int i = 0; i < v.Length; ++i) {
                    if (i > 0) sb.Append(' ');
                    Print(sb, v[i], write);
                }
                sb.Append(')');
                break;
            // EOF is a Values that Value.IsEOF recognizes and is named #<eof>. Other Values print
            // their items separated by spaces, so an empty Values prints nothing.
            case Values vs:
                if (Value.IsEOF(vs)) {
                    sb.Append("#<eof>");
                    break;
                }
                for (int i = 0; i < vs.values.Length; ++i) {
                    if (i > 0) sb.Append(' ');
                    Print(sb, vs.values[i], write);
                }
                break;
            case TextWriter:
                sb.Append("#<output-port>");
                break;
            // Dictionaries show only their count, such as #<dict 3>, never their contents.
            case Dictionary<object, object> dict:
                sb.Append("#<dict ").Append(dict.Count).Append('>');
                break;
            // Any other object, such as a Lambda, TextStream or native value, falls back to its
            // own ToString.
            default:
                sb.Append(o.ToString());
                break;
            }
        }

        /// <summary>
        /// Formats a double as Scheme text. NaN and infinities get the +nan.0, +inf.0 and -inf.0
        /// spellings.
        /// </summary>
        public static string Number(double d)
        {
            if (double.IsNaN(d)) return "+nan.0";
            if (double.IsInfinity(d)) return d > 0 ? "+inf.0" : "-inf.0";
            // The "R" format gives the shortest text that parses back to the same double, using a
            // dot whatever the locale.
            string s = d.ToString("R", CultureInfo.InvariantCulture);
            // Whole values come out without a dot, so 3.0 would read back as the integer 3.
            // Appending ".0" keeps it real. Text such as 1E+21 already has an exponent and is left
            // as is.
            return s.IndexOfAny(new[] { '.', 'E', 'e' }) < 0 ? s + ".0" : s;
        }

        /// <summary>
        /// Prints a pair chain. A two-element list headed by quote, quasiquote, unquote or
        /// unquote-splicing prints in reader shorthand, so (quote x) becomes 'x. Anything else
        /// prints as a parenthesised list.
        /// </summary>
        private static void PrintList(StringBuilder sb, Pair p, bool write)
        {
            // The shorthand applies only when the list has exactly two elements, so (quote a b)
            // still prints in full.
            if (Value.IsPair(p.cdr) && Value.IsNil(((Pair)p.cdr).cdr) && p.car is string q) {
                string prefix = q switch { "quote" => "'", "quasiquote" => "`", "unquote" => ",", "unquote-splicing" => ",@", _ => null };
                if (prefix != null) {
                    sb.Append(prefix);
                    Print(sb, ((Pair)p.cdr).car, write);
                    return;
                }
            }
            sb.Append('(');
            object o = p;
            bool first = true;
            // This walks cdrs while they are pairs. A final cdr that is not the empty list prints
            // after a dot, so a chain ending in 3 gives (1 2 . 3).
            while (Value.IsPair(o)) {
                if (!first) sb.Append(' ');
                Print(sb, ((Pair)o).car, write);
                o = ((Pair)o).cdr;
                first = false;
            }
            if (!Value.IsNil(o)) {
                sb.Append(" . ");
                Print(sb, o, write);
            }
            sb.Append(')');
        }

        /// <summary>
        /// Gives a char's #\ form. Space, newline, tab, return and NUL get names, and any other
        /// char follows #\ directly, as in #\a.
        /// </summary>
        private static string CharName(char c)
        {
            switch (c) {
            case ' ': return "#\\space";
            case '\n': return "#\\newline";
            case '\t': return "#\\tab";
            case '\r': return "#\\return";
            case '\0': return "#\\nul";
            }
            return "#\\" + c;
        }

        /// <summary>
        /// Writes a string in double quotes, escaping quote, backslash, newline, tab and carriage
        /// return. All other chars, including other control characters, are copied unchanged.
        /// </summary>
        private static void WriteString(StringBuilder sb, char[] s)
        {
            sb.Append('"');
            foreach (char c in s) {
                switch (c) {
                case '"': sb.Append("\\\""); break;
                case '\\': sb.Append("\\\\"); break;
                case '\n': sb.Append("\\n"); break;
                case '\t': sb.Append("\\t"); break;
                case '\r': sb.Append("\\r"); break;
                default: sb.Append(c); break;
                }
            }
            sb.Append('"');
        }
    }
}
