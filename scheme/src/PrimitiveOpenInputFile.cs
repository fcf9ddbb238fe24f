/*
 * Opens a named file for character input and wraps its UTF-8 StreamReader in a TextStream, the
 * port type the reading primitives take.
 */
using System.Text;

namespace scheme {
    public class PrimitiveOpenInputFile : Primitive
    {
        public override string Name()
        {
            return "open-input-file";
        }

        public override string Info()
        {
            return "(" + Name() + " path): an input port reading the UTF-8 file";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            string path = Io.S(arguments[0]);
            // The path also becomes the TextStream's name, where the string port passes "{string}"
            // instead.
            return new TextStream(new StreamReader(path, Encoding.UTF8), path);
        }
    }
}
