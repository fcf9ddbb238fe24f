/*
 * Implements write, which prints a value in its readable form. The globals are held so Io.Out can
 * fall back to the current output port.
 */
namespace scheme {
    public class PrimitiveWrite : Primitive
    {
        /// <summary>
        /// The globals are set by the constructor and passed to Io.Out on every call.
        /// </summary>
        private Globals globals;

        public PrimitiveWrite(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "write";
        }

        public override string Info()
        {
            return "(" + Name() + " v port?): writes v so that read takes it back, to port or *output-port*";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 2);
            // Io.Out is given the arguments and index 1, the position of the optional port. Print
            // with write set to true quotes and escapes strings and writes chars as #\ names.
            Io.Out(globals, arguments, 1).Write(Printer.Print(arguments[0], true));
            return new Values();
        }
    }
}
