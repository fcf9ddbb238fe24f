/*
 * Copies a folder tree: it lists every entry below from, creates to, then recreates each subfolder
 * and copies each file to the same relative path, overwriting existing files.
 */
namespace scheme {
    public class PrimitiveCopyDirectory : Primitive
    {
        public override string Name()
        {
            return "copy-directory";
        }

        public override string Info()
        {
            return "(" + Name() + " from to): copies the folder with all it holds into to, replacing files";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            string from = Io.S(arguments[0]), to = Io.S(arguments[1]);
            // The listing is taken before to is created, so a target folder created inside from by
            // this call does not appear in it.
            var entries = Directory.GetFileSystemEntries(from, "*", SearchOption.AllDirectories);
            Directory.CreateDirectory(to);
            foreach (string e in entries) {
                // For from a, entry a/b/c.txt and to z, the relative path b/c.txt gives the target
                // z/b/c.txt.
                string target = Path.Combine(to, Path.GetRelativePath(from, e));
                if (Directory.Exists(e))
                    Directory.CreateDirectory(target);
                else
                    File.Copy(e, target, true);
            }
            return new Values();
        }
    }
}
