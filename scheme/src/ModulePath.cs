/*
 * Loads an imported library into a Globals. The library name is the printed parts of the import
 * spec. It is looked for first as an embedded resource in the registered assemblies, then on disk.
 * The shared assembly list is locked when something registers, and it is copied under the lock
 * before the search. This lets registration run on another thread while a search loops.
 */
using System.IO;
using System.Reflection;
using System.Text;

namespace scheme {
    // Where (import (a b c)) finds library a/b/c.scm: an embedded resource a.b.c.scm of a
    // registered assembly, else the folders of module-search-path and of the importing file.
    public static class ModulePath
    {
        private static readonly List<Assembly> assemblies = new List<Assembly>();

        public static void RegisterLibraryAssembly(Assembly assembly)
        {
            lock (assemblies)
                if (!assemblies.Contains(assembly))
                    assemblies.Add(assembly);
        }

        // Loads the library once per Globals.
        public static void Import(Globals globals, object spec, string dir)
        {
            var parts = Value.AsPair(spec).ToList().Select(p => Printer.Print(p, false)).ToList();
            string name = string.Join("/", parts);
            // The module is recorded in Globals before its code runs. An import of it from inside
            // its own body therefore returns here and does not load it again.
            if (globals.HasModule(name))
                return;
            string resource = string.Join(".", parts) + ".scm";
            Assembly[] registered;
            lock (assemblies)
                registered = assemblies.ToArray();
            foreach (Assembly a in registered) {
                using Stream s = a.GetManifestResourceStream(resource);
                if (s == null)
                    continue;
                using var r = new StreamReader(s, Encoding.UTF8);
                globals.AddModule(name);
                new Scheme(globals).EvalString(r.ReadToEnd(), resource);
                return;
            }
            string path = Module.FindModule(globals, name);
            // The importing file's folder is tried only after every search-path folder has failed.
            if (path == null && dir != null && File.Exists(Path.Combine(dir, name + ".scm")))
                path = Path.Combine(dir, name + ".scm");
            if (path == null)
                throw new SchemeError("import: library ~s not found", new object[] { spec });
            globals.AddModule(name);
            new Scheme(globals).EvalFile(path);
        }
    }
}
