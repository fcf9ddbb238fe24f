/*
 * Implements which, which searches the directories of PATH for a file with the given name. It
 * returns the absolute path of the first match, or #f.
 */
namespace scheme {
    public class PrimitiveWhich : Primitive
    {
        public override string Name()
        {
            return "which";
        }

        public override string Info()
        {
            return "(" + Name() + " program): the full path of program in PATH (on Windows with PATHEXT endings), else #f";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            string name = Io.S(arguments[0]);
            // On Windows the list starts with an empty ending, so the bare name is tried first.
            // For example, PATHEXT ".COM;.EXE" gives "", ".COM", ".EXE". Elsewhere only the bare
            // name is tried.
            var ends = OperatingSystem.IsWindows() ? (";" + Environment.GetEnvironmentVariable("PATHEXT")).Split(';') : new[] { "" };
            // An unset PATH becomes an empty string, and empty entries are dropped. Directories
            // are tried in PATH order, and each ending within a directory before moving to the
            // next directory.
            foreach (string dir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator, StringSplitOptions.RemoveEmptyEntries))
                foreach (string end in ends)
                    if (File.Exists(Path.Combine(dir, name + end)))
                        return Path.GetFullPath(Path.Combine(dir, name + end)).ToCharArray();
            return Value.F;
        }
    }
}
