/*
 * Consumes and returns the next character of an input port, with globals giving the default port.
 */
namespace scheme {
    public class PrimitiveReadChar : Primitive
    {
        private Globals globals;

        public PrimitiveReadChar(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "read-char";
        }

        public override string Info()
        {
            return "(" + Name() + " port?): the next char of port or *input-port*; eof at the end";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 1);
            int c = Io.In(globals, arguments, 0).Read();
            // Read returns a negative number at end of input, which is mapped to the EOF object;
            // otherwise the int is narrowed back to a char.
            return c < 0 ? Value.EOF : (char)c;
        }
    }
}
