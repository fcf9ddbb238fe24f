/*
 * Tries each folder of the module-search-path list in order and returns the first name.scm that
 * exists, so an earlier folder wins.
 */
using System.IO;

namespace scheme {
    public static class Module
    {
        // name.scm in the folders of module-search-path, else null.
        public static string FindModule(Globals globals, string name)
        {
            // An unbound search path counts as an empty list, so the result is null.
            object dirs = globals.IsBound("module-search-path") ? globals.Resolve("module-search-path") : Value.NIL;
            for (; Value.IsPair(dirs); dirs = ((Pair)dirs).cdr) {
                string path = Path.Combine(new string(Value.AsString(((Pair)dirs).car)), name + ".scm");
                if (File.Exists(path))
                    return path;
            }
            return null;
        }
    }
}
