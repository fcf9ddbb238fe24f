/*
 * Reads one complete datum from an input port by running a Parser over it, with globals giving the
 * default port.
 */
namespace scheme {
    public class PrimitiveRead : Primitive
    {
        private Globals globals;

        public PrimitiveRead(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "read";
        }

        public override string Info()
        {
            return "(" + Name() + " port?): the next datum of port or *input-port*; eof at the end";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 1);
            // A new Parser is made on every call, so no parser state carries between calls;
            // continuity rests only on what the port has already consumed.
            return new Parser(Io.In(globals, arguments, 0)).Read();
        }
    }
}
