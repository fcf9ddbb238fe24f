/*
 * Converts the argument to a path string with Io.S and returns Directory.Exists for it, which
 * gives false rather than an error for a missing path or for a file.
 */
namespace scheme {
    public class PrimitiveDirectoryExists : Primitive
    {
        public override string Name()
        {
            return "directory-exists?";
        }

        public override string Info()
        {
            return "(" + Name() + " path): #t when the folder exists";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Directory.Exists(Io.S(arguments[0]));
        }
    }
}
