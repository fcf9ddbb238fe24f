/*
 * Reads up to n characters from an input port into a new string and stops early at end of input;
 * the optional port is the second argument, with globals as the fallback.
 */
using System.Text;

namespace scheme {
    public class PrimitiveReadChars : Primitive
    {
        private Globals globals;

        public PrimitiveReadChars(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "read-chars";
        }

        public override string Info()
        {
            return "(" + Name() + " n port?): the next n chars of port or *input-port* as a string; eof at the end";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 2);
            var port = Io.In(globals, arguments, 1);
            var sb = new StringBuilder();
            // The loop ends when n runs out or Peek shows end of input, so a port holding "ab"
            // read with n of 5 yields "ab".
            for (long n = Value.AsInteger(arguments[0]); n > 0 && port.Peek() >= 0; --n)
                sb.Append((char)port.Read());
            // EOF comes only when nothing was read and the port is at its end; an n of 0 on a port
            // with input left gives an empty string.
            return sb.Length == 0 && port.Peek() < 0 ? Value.EOF : sb.ToString().ToCharArray();
        }
    }
}
