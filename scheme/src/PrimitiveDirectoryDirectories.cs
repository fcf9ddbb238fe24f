/*
 * Lists the subfolders directly inside the given folder that match the optional pattern,
 * defaulting to *, using Directory.GetDirectories without recursion, and hands those paths to
 * Io.Paths to form the result.
 */
namespace scheme {
    public class PrimitiveDirectoryDirectories : Primitive
    {
        public override string Name()
        {
            return "directory-directories";
        }

        public override string Info()
        {
            return "(" + Name() + " path pattern?): the sorted full paths of the folders in the folder matching pattern (default *)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 2);
            return Io.Paths(Directory.GetDirectories(Io.S(arguments[0]), arguments.Length > 1 ? Io.S(arguments[1]) : "*"));
        }
    }
}
