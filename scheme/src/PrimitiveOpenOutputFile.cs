/*
 * Opens a file for writing as an output port, a StreamWriter that either truncates or appends.
 */
using System.Text;

namespace scheme {
    public class PrimitiveOpenOutputFile : Primitive
    {
        public override string Name()
        {
            return "open-output-file";
        }

        public override string Info()
        {
            return "(" + Name() + " path append?): an output port writing the file as UTF-8, appending when append is #t";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 2);
            // Appending is chosen only when a second argument is given and is true; new
            // UTF8Encoding(false) writes no byte-order mark.
            return new StreamWriter(Io.S(arguments[0]), arguments.Length > 1 && Value.IsTrue(arguments[1]), new UTF8Encoding(false));
        }
    }
}
