/*
 * Prints a lambda's code: Apply converts the first argument to a Lambda and picks the port with
 * Io.Out from the optional second argument, and Write prints each instruction after its index and
 * a tab.
 */
namespace scheme {
    public class PrimitiveDisassemble : Primitive
    {
        private Globals globals;

        public PrimitiveDisassemble(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "disassemble";
        }

        public override string Info()
        {
            return "(" + Name() + " fn port?): writes the numbered instructions of lambda fn and its inner lambdas to port or *output-port*";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 2);
            Write(Value.AsLambda(arguments[0]), Io.Out(globals, arguments, 1), "");
            return new Values();
        }

        private static void Write(Lambda fn, TextWriter port, string indent)
        {
            for (int i = 0; i < fn.code.Count; ++i) {
                port.WriteLine(indent + i + "\t" + fn.code[i]);
                // When an instruction's arg1 is a Lambda, that lambda's code is printed right
                // after the instruction, indented four more spaces, with its own numbering
                // starting again at 0.
                if (fn.code[i].arg1 is Lambda inner)
                    Write(inner, port, indent + "    ");
            }
        }
    }
}
