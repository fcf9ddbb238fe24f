using scheme;
using System;

namespace torviren.cli
{
    class TorvirenGrouperCli
    {
        static void Main(string[] args)
        {
            if (Console.IsOutputRedirected)
                Console.OutputEncoding = System.Text.Encoding.UTF8;

            Scheme scheme = new Scheme();

            string assemblyDir = AppContext.BaseDirectory;
            string script = "run-grouper.scm";
            Object o = Value.NIL;
            string outputDir = null;
            // Walking backwards while consing builds the Scheme list in original argument order,
            // e.g. ["a","b"] gives ("a" "b"). If several mode flags are given, the first one wins
            // because it is assigned last.
            for (int i = args.Length - 1; 0 <= i; --i)
            {
                if (args[i].Equals("--analyze-input")) script = "analyze-input.scm";
                else if (args[i].Equals("--convert-files")) script = "convert-files.scm";
                else if (args[i].Equals("--testcase") || args[i].Equals("--create-testcase-for")) script = "testcase.scm";
                else if (args[i].Equals("--service")) script = "run-service.scm";
                // A trailing --output with no value leaves outputDir unchanged.
                if (args[i].Equals("--output-dir") || args[i].Equals("--output")) { if (i + 1 < args.Length) outputDir = args[i + 1]; }
                // Every argument, flags included, is passed on to the script as a character array,
                // so the script sees the full command line.
                o = new Pair(args[i].ToCharArray(), o);
            }
            string grouperScriptPath = System.IO.Path.GetFullPath(
                System.IO.Path.Join(assemblyDir, "..", "scm", script));
            scheme.Bind("script-name", grouperScriptPath.ToCharArray());
            scheme.Bind("script-arguments", o);

            try
            {
                scheme.EvalFile(grouperScriptPath);
            }
            catch (Exception e)
            {
                if (e is SchemeError se) se.PrintStackTrace(Console.Error);
                else Console.Error.WriteLine(e);
                PersistError(e, outputDir, assemblyDir);
                Environment.Exit(1);
            }
        }

        static void PersistError(Exception e, string outputDir, string baseDir)
        {
            string path;
            // Falls back to the executable's directory when no usable output directory was given.
            if (!string.IsNullOrEmpty(outputDir) && System.IO.Directory.Exists(outputDir))
                path = System.IO.Path.Combine(outputDir, "log-general.txt");
            else
                path = System.IO.Path.Combine(baseDir, "last-error.log");

            try
            {
                using var sw = new System.IO.StreamWriter(path, append: true, System.Text.Encoding.UTF8);
                sw.WriteLine();
                sw.WriteLine("---- CLI ERROR " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " ----");
                if (e is SchemeError se)
                    se.PrintStackTrace(sw);
                else
                    sw.WriteLine(e);
            }
            catch {}
        }
    }
}
