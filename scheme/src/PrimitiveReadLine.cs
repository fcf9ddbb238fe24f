/*
 * Reads one line from an input port without its line terminator and returns it as a Scheme string.
 */
namespace scheme {
    public class PrimitiveReadLine : Primitive
    {
        private Globals globals;

        public PrimitiveReadLine(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "read-line";
        }

        public override string Info()
        {
            return "(" + Name() + " port?): the next line of port or *input-port* without its end; eof at the end";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 1);
            // ReadLine returns null once the port is exhausted, and the null-conditional chain
            // turns that into the EOF object rather than an empty string.
            return Io.In(globals, arguments, 0).ReadLine()?.ToCharArray() ?? Value.EOF;
        }
    }
}
