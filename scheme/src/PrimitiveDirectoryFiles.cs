/*
 * Lists the files directly inside the given folder that match the optional pattern, defaulting to
 * *, using Directory.GetFiles without recursion, and hands those paths to Io.Paths to form the
 * result.
 */
namespace scheme {
    public class PrimitiveDirectoryFiles : Primitive
    {
        public override string Name()
        {
            return "directory-files";
        }

        public override string Info()
        {
            return "(" + Name() + " path pattern?): the sorted full paths of the files in the folder matching pattern (default *)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 2);
            return Io.Paths(Directory.GetFiles(Io.S(arguments[0]), arguments.Length > 1 ? Io.S(arguments[1]) : "*"));
        }
    }
}
