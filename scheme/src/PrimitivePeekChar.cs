/*
 * Looks at the next character of an input port without consuming it; globals supplies the default
 * port when none is passed.
 */
namespace scheme {
    public class PrimitivePeekChar : Primitive
    {
        private Globals globals;

        public PrimitivePeekChar(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "peek-char";
        }

        public override string Info()
        {
            return "(" + Name() + " port?): the next char of port or *input-port*, left unread; eof at the end";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 1);
            int c = Io.In(globals, arguments, 0).Peek();
            // Peek returns a negative value at end of input, which becomes the EOF object; any
            // other value is narrowed to a char, and the port does not advance.
            return c < 0 ? Value.EOF : (char)c;
        }
    }
}
