/*
 * Reads Scheme data one datum at a time from a TextStream. It skips blanks and ; comments, then
 * dispatches on the first character. Lists, quote forms, strings, #-syntax and bare tokens each
 * have a reader, and those readers call back into Read or ReadDatum for nested data. Each list
 * read from source records the position of its opening bracket, and errors report where the
 * enclosing datum began.
 */
using System.Globalization;
using System.Text;

namespace scheme {
    // The reader: turns text into Scheme data, recording where each list starts.
    public class Parser
    {
        private readonly TextStream input;

        public Parser(TextStream input)
        {
            this.input = input;
        }

        // The next datum, or Value.EOF at the end of the input.
        public object Read()
        {
            SkipSpace();
            // Taken before the first character is consumed, so positions point at the opening
            // character itself.
            SourcePos pos = input.Pos();
            int c = input.Read();
            switch (c) {
            case -1:
                return Value.EOF;
            case '(':
            case '[':
                return ReadList(pos, c == '(' ? ')' : ']');
            case ')':
            case ']':
                throw Error(pos, "unexpected ')'");
            case '\'':
                return Quoted("quote", pos);
            case '`':
                return Quoted("quasiquote", pos);
            case ',':
                if (input.Peek() == '@') {
                    input.Read();
                    return Quoted("unquote-splicing", pos);
                }
                return Quoted("unquote", pos);
            case '"':
                return ReadString(pos);
            case '#':
                return ReadHash(pos);
            default:
                // The first character is always kept, and the token then runs on to whitespace or
                // one of the delimiters that ReadToken stops at.
                return Atom((char)c + ReadToken());
            }
        }

        private object Quoted(string name, SourcePos pos)
        {
            object datum = ReadDatum(pos);
            // 'x becomes (quote x), and that list carries the position of the quote mark.
            return new Pair(Value.Intern(name), new Pair(datum, Value.NIL)) { pos = pos };
        }

        private object ReadDatum(SourcePos pos)
        {
            object o = Read();
            if (Value.IsEOF(o))
                throw Error(pos, "unexpected end of input");
            return o;
        }

        private object ReadList(SourcePos pos, char close)
        {
            var items = new List<object>();
            object tail = Value.NIL;
            while (true) {
                SkipSpace();
                int c = input.Peek();
                if (c < 0)
                    throw Error(pos, "unexpected end of input in list");
                // Any closing bracket ends the list, not only the matching one, so (a b] reads as
                // (a b).
                if (c == close || c == ')' || c == ']') {
                    input.Read();
                    break;
                }
                object o = ReadDatum(pos);
                // A bare . symbol after at least one item starts a dotted tail; a leading . stays
                // an ordinary item.
                if ("." == o as string && items.Count > 0) {
                    tail = ReadDatum(pos);
                    SkipSpace();
                    // After the tail only the exact closer is accepted, so (a . b c) and (a . b]
                    // are errors.
                    if (input.Read() != close)
                        throw Error(pos, "bad dotted list");
                    break;
                }
                items.Add(o);
            }
            if (items.Count == 0)
                return Value.NIL;
            Pair result = null;
            object rest = tail;
            for (int i = items.Count - 1; i >= 0; --i)
                rest = result = new Pair(items[i], rest);
            result.pos = pos;
            return result;
        }

        private object ReadString(SourcePos pos)
        {
            var sb = new StringBuilder();
            while (true) {
                int c = input.Read();
                if (c < 0)
                    throw Error(pos, "unexpected end of input in string");
                if (c == '"')
                    return sb.ToString().ToCharArray();
                if (c == '\\') {
                    c = input.Read();
                    switch (c) {
                    case 'n': sb.Append('\n'); break;
                    case 't': sb.Append('\t'); break;
                    case 'r': sb.Append('\r'); break;
                    case '0': sb.Append('\0'); break;
                    case -1: throw Error(pos, "unexpected end of input in string");
                    // Any other escaped character stands for itself, so \" gives a double quote
                    // and \\ a backslash.
                    default: sb.Append((char)c); break;
                    }
                } else {
                    sb.Append((char)c);
                }
            }
        }

        private object ReadHash(SourcePos pos)
        {
            int c = input.Read();
            switch (c) {
            case '(':
                // #( reads the rest as a list closed by ) and returns its items as an object[].
                return ((Pair)Value.AsPair(ReadList(pos, ')'))).ToList().ToArray();
            case '\\': {
                // The character right after #\ is always taken, even a space or bracket, so both
                // #\( and #\space work.
                string name = (char)input.Read() + ReadToken();
                if (name.Length == 1)
                    return name[0];
                switch (name.ToLowerInvariant()) {
                case "space": return ' ';
                case "newline": case "linefeed": case "nl": return '\n';
                case "tab": return '\t';
                case "return": return '\r';
                case "nul": case "null": return '\0';
                }
                // Hex form: the digits after x give the code, e.g. #\x41 yields code 65. A lone x
                // was already returned as a single character.
                if (name[0] == 'x' && int.TryParse(name.Substring(1), NumberStyles.HexNumber, null, out int code))
                    return (char)code;
                throw Error(pos, "unknown character #\\" + name);
            }
            case '|':
                // Skips to the first |#; a nested #| is not counted. The datum after the comment
                // is returned.
                for (int prev = 0, d = input.Read(); !(prev == '|' && d == '#'); prev = d, d = input.Read())
                    if (d < 0)
                        throw Error(pos, "unexpected end of input in comment");
                return Read();
            case ';':
                // #; reads and discards the next datum, then returns the one after it.
                ReadDatum(pos);
                return Read();
            }
            string token = (char)c + ReadToken();
            switch (token) {
            case "t": case "true": return Value.T;
            case "f": case "false": return Value.F;
            case "eof": return Value.EOF;
            }
            throw Error(pos, "unknown syntax #" + token);
        }

        private string ReadToken()
        {
            var sb = new StringBuilder();
            // Stops, without consuming it, at whitespace, a bracket, a double quote, ; ' ` or a
            // comma; # and | stay inside tokens.
            for (int c = input.Peek(); c >= 0 && !char.IsWhiteSpace((char)c) && "()[]\";'`,".IndexOf((char)c) < 0; c = input.Peek())
                sb.Append((char)input.Read());
            return sb.ToString();
        }

        public static object Atom(string token)
        {
            // Integers come first: "12" and "-3" become long. A value out of the long range fails
            // here and can still become a double.
            if (long.TryParse(token, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long l))
                return l;
            // A double needs a leading digit, or a sign or dot followed by a digit or dot. So +, -
            // and ... stay symbols, while -.5 and 1e3 are numbers.
            if ((char.IsDigit(token[0]) || token.Length > 1 && "+-.".IndexOf(token[0]) >= 0 && (char.IsDigit(token[1]) || token[1] == '.'))
                && double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
                return d;
            return Value.Intern(token);
        }

        private void SkipSpace()
        {
            while (true) {
                int c = input.Peek();
                // A ; comment runs to the end of its line, and the newline is consumed with it.
                if (c == ';') {
                    while (c >= 0 && c != '\n')
                        c = input.Read();
                } else if (c >= 0 && char.IsWhiteSpace((char)c)) {
                    input.Read();
                } else {
                    return;
                }
            }
        }

        private SchemeError Error(SourcePos pos, string message)
        {
            return new SchemeError("read: ~a at ~a", new object[] { message.ToCharArray(), pos.ToString().ToCharArray() });
        }
    }
}
