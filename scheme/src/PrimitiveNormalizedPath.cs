/*
 * Implements normalized-path. It removes . and .. segments and keeps the path rooted or relative
 * as it was given.
 */
namespace scheme {
    public class PrimitiveNormalizedPath : Primitive
    {
        public override string Name()
        {
            return "normalized-path";
        }

        public override string Info()
        {
            return "(" + Name() + " path): the path without . and .. parts; a relative path stays relative";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            // Both slash kinds are first mapped to the platform separator, so "a\\b/../c" is read
            // the same way on every system.
            string path = Io.S(arguments[0]).Replace('\\', '/').Replace('/', Path.DirectorySeparatorChar);
            // A rooted path is resolved with GetFullPath. A relative one is resolved against the
            // current directory and then expressed relative to it again.
            return (Path.IsPathRooted(path) ? Path.GetFullPath(path) : Path.GetRelativePath(".", path)).ToCharArray();
        }
    }
}
