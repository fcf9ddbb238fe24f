/*
 * Implements format. The template (argument 1) is filled with the remaining arguments through
 * SchemeError.Format. The text is then returned or written, depending on dest.
 */
namespace scheme {
    public class PrimitiveFormat : Primitive
    {
        private Globals globals;

        public PrimitiveFormat(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "format";
        }

        public override string Info()
        {
            return "(" + Name() + " dest fmt arg...): fmt with ~a ~s ~% ~~ filled in; dest #f gives the string, #t writes to *output-port*, else to port dest";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, -1);
            // arguments[2..] is empty when only dest and fmt are given, so a template with no
            // directives still works.
            string s = SchemeError.Format(Io.S(arguments[1]), arguments[2..]);
            // Only #f returns the text, as a char array. #t looks up *output-port* at call time.
            // Any other value must be an output port.
            if (arguments[0] is false)
                return s.ToCharArray();
            Value.AsOutputPort(arguments[0] is true ? globals.Resolve("*output-port*") : arguments[0]).Write(s);
            return new Values();
        }
    }
}
