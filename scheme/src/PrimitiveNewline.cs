/*
 * Implements newline. It writes a line end to the port chosen by Io.Out, which is either argument
 * 0 or the global output port.
 */
namespace scheme {
    public class PrimitiveNewline : Primitive
    {
        private Globals globals;

        public PrimitiveNewline(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "newline";
        }

        public override string Info()
        {
            return "(" + Name() + " port?): writes a line end to port or *output-port*";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 1);
            Io.Out(globals, arguments, 0).WriteLine();
            return new Values();
        }
    }
}
