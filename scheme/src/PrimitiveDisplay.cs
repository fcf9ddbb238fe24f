/*
 * Writes one value in display form: Printer.Print is called with false, and the text goes to the
 * port that Io.Out picks from the optional second argument or from the shared Globals.
 */
namespace scheme {
    public class PrimitiveDisplay : Primitive
    {
        private Globals globals;

        public PrimitiveDisplay(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "display";
        }

        public override string Info()
        {
            return "(" + Name() + " v port?): writes v as display shows it to port or *output-port*";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 2);
            Io.Out(globals, arguments, 1).Write(Printer.Print(arguments[0], false));
            return new Values();
        }
    }
}
