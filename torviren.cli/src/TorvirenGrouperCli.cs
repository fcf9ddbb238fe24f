/*
 * Runs one of several Scheme scripts in an embedded interpreter, picked by a mode flag, and passes
 * every command-line argument through as a list bound to script-arguments. An integer result from
 * the script becomes the process exit code. Any exception is printed to stderr, appended to a log
 * by PersistError, and ends the process with code 1.
 */
using System;
using System.IO;
using System.Text;
using scheme;
namespace torviren.cli;

internal class TorvirenGrouperCli {
    private static void Main(string[] args) {
        if (Console.IsOutputRedirected) Console.OutputEncoding = Encoding.UTF8;

        var scheme = new Scheme();
        scheme.Bind("file-bytes", new PrimitiveFileBytes());
        scheme.Bind("check-license", new PrimitiveCheckLicense());
        string baseDir = AppContext.BaseDirectory;
        string scriptFile = "run-grouper.scm";
        object scriptArguments = Value.NIL;
        string outputDir = null; // --output-dir oder --output
        // The loop runs backward so that consing each argument onto the front keeps the list in
        // original order. It also means the earliest mode flag wins, since it is seen last:
        // "--check-input --service" picks check-input.scm.
        for (int i = args.Length - 1; i >= 0; i--) {
            if (args[i].Equals("--analyze-input")) {
                scriptFile = "analyze-input.scm";
            } else if (args[i].Equals("--convert-files")) {
                scriptFile = "convert-files.scm";
            } else if (args[i].Equals("--check-input")) {
                scriptFile = "check-input.scm";
            } else if (args[i].Equals("--testcase") || args[i].Equals("--create-testcase-for")) {
                scriptFile = "testcase.scm";
            } else if (args[i].Equals("--service")) {
                scriptFile = "run-service.scm";
            }
            if (args[i].Equals("--output-dir") || args[i].Equals("--output")) {
                // A trailing --output-dir with no value leaves outputDir null.
                if (i + 1 < args.Length) outputDir = args[i + 1];
            }
            scriptArguments = new Pair(args[i].ToCharArray(), scriptArguments);
        }
        // Scripts are looked up in a scm folder beside the application folder.
        var script = Path.GetFullPath(Path.Join(baseDir, "..", "scm", scriptFile));
        scheme.Bind("script-name", script.ToCharArray());
        scheme.Bind("script-arguments", scriptArguments);
        int exitCode = 0;
        try {
            var result = scheme.EvalFile(script);
            // A non-integer result leaves the exit code at 0.
            if (Value.IsInteger(result)) exitCode = (int)Value.AsInteger(result);
        } catch (Exception e) {
            if (e is SchemeError se) se.PrintStackTrace(Console.Error);
            else Console.Error.WriteLine(e);
            PersistError(e, outputDir, baseDir);
            Environment.Exit(1);
        }
        // Ein uebergebener Exit-Code muss den Prozess sofort verlassen;
        // Console.Out wird vorher geleert.
        if (exitCode != 0) {
            Console.Out.Flush();
            Environment.Exit(exitCode);
        }
    }

    // Schreibt die Fehlermeldung + Stacktrace in eine Datei im
    // Output-Ordner (bzw. ins App-Verzeichnis), damit sie nicht verloren geht.
    private static void PersistError(Exception e, string outputDir, string baseDir) {
        string target;
        // Falls back to the application folder when no output folder was given or it does not
        // exist.
        if (!string.IsNullOrEmpty(outputDir) && Directory.Exists(outputDir))
            target = Path.Combine(outputDir, "log-general.txt");
        else
            target = Path.Combine(baseDir, "last-error.log");
        try {
            // The true flag appends, so earlier errors stay in the file.
            using (var w = new StreamWriter(target, true, Encoding.UTF8)) {
                w.WriteLine();
                w.WriteLine("---- CLI ERROR " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " ----");
                if (e is SchemeError se) se.PrintStackTrace(w);
                else w.WriteLine(e);
            }
        } catch { /* Fehlermeldung bleibt wenigstens auf stderr */ }
    }
}
