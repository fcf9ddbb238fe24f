/*
 * Implements write-char. It sends one raw character, without #\ notation, to the optional port or
 * the output port found through the globals.
 */
namespace scheme {
    public class PrimitiveWriteChar : Primitive
    {
        /// <summary>
        /// The globals are set by the constructor and passed to Io.Out on every call.
        /// </summary>
        private Globals globals;

        public PrimitiveWriteChar(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "write-char";
        }

        public override string Info()
        {
            return "(" + Name() + " c port?): writes the char c to port or *output-port*";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 2);
            // Value.AsChar unwraps the argument. TextWriter.Write(char) then emits it unchanged,
            // so a newline char writes a real line break.
            Io.Out(globals, arguments, 1).Write(Value.AsChar(arguments[0]));
            return new Values();
        }
    }
}
