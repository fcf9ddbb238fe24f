/*
 * Implements get-token, a small lexer over an input port. It skips leading whitespace and then
 * reads one token. A double quote is handed to the Parser as a string literal. A run of letters,
 * digits, underscores and dots becomes an atom through Parser.Atom. Any other character is
 * returned by itself, and end of input gives Value.EOF.
 */
using System.Text;

namespace scheme {
    public class PrimitiveGetToken : Primitive
    {
        private Globals globals;

        public PrimitiveGetToken(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "get-token";
        }

        public override string Info()
        {
            return "(" + Name() + " port?): next token of port or *input-port*: string, number, symbol (letters, digits, _ .) or punctuation char; eof at the end";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 1);
            // Io.In picks the port from argument 0, or falls back to the global input port when
            // there is none.
            var port = Io.In(globals, arguments, 0);
            while (port.Peek() >= 0 && char.IsWhiteSpace((char)port.Peek()))
                port.Read();
            if (port.Peek() == '"')
                return new Parser(port).Read();
            var sb = new StringBuilder();
            // Peek before Read, so the first character after the run stays in the port for the
            // next call. For "ab.1+", this returns the atom for "ab.1" and leaves '+'.
            for (int c = port.Peek(); c >= 0 && (char.IsLetterOrDigit((char)c) || c == '_' || c == '.'); c = port.Peek())
                sb.Append((char)port.Read());
            if (sb.Length > 0)
                return Parser.Atom(sb.ToString());
            int p = port.Read();
            return p < 0 ? Value.EOF : (char)p;
        }
    }
}
