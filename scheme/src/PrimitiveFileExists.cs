/*
 * Implements file-exists?, passing the string path to File.Exists and returning its boolean.
 */
namespace scheme {
    public class PrimitiveFileExists : Primitive
    {
        public override string Name()
        {
            return "file-exists?";
        }

        public override string Info()
        {
            return "(" + Name() + " path): #t when the file exists";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return File.Exists(Io.S(arguments[0]));
        }
    }
}
