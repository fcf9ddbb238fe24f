/*
 * Runs an external program with the remaining arguments as its arguments, copies its standard
 * output line by line to the output port, and then waits for it and returns its exit code as a
 * long.
 */
using System.Diagnostics;

namespace scheme {
    public class PrimitiveRunProgram : Primitive
    {
        private Globals globals;

        public PrimitiveRunProgram(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "run-program";
        }

        public override string Info()
        {
            return "(" + Name() + " program arg...): runs program, copies its output to *output-port*, returns its exit code";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, -1);
            var info = new ProcessStartInfo(Io.S(arguments[0])) { RedirectStandardOutput = true };
            // ArgumentList passes each argument on its own, so spaces inside one need no quoting.
            foreach (object a in arguments[1..])
                info.ArgumentList.Add(Io.S(a));
            using var process = Process.Start(info);
            // The index given to Io.Out is one past the last argument, so none of the program's
            // arguments is taken as the port.
            var port = Io.Out(globals, arguments, arguments.Length);
            // Output is drained to the end before WaitForExit, so the child cannot stall on a full
            // pipe; each line is rewritten with the port's own newline.
            for (string line; (line = process.StandardOutput.ReadLine()) != null;)
                port.WriteLine(line);
            process.WaitForExit();
            return (long)process.ExitCode;
        }
    }
}
