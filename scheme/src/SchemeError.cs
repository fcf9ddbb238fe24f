using System.IO;

namespace scheme {
    public class SchemeError : Exception
    {
        // The Scheme call stack, innermost first, filled in by the VM as the error leaves it.
        public readonly List<string> stack = new List<string>();

        public SchemeError(string format, object[] args) : base(Format(format, args))
        {
        }

        // ~a displays and ~s writes the next argument, ~% is a newline and ~~ a tilde.
        public static string Format(string format, object[] args)
        {
            var sb = new System.Text.StringBuilder();
            int next = 0;
            for (int i = 0; i < format.Length; ++i) {
                char c = format[i];
                if (c != '~' || i + 1 == format.Length) {
                    sb.Append(c);
                    continue;
                }
                char d = format[++i];
                if ((d == 'a' || d == 's') && next < args.Length)
                    sb.Append(Printer.Print(args[next++], d == 's'));
                else if (d == '%')
                    sb.Append('\n');
                else if (d == '~')
                    sb.Append('~');
                else
                    sb.Append(c).Append(d);
            }
            return sb.ToString();
        }

        public void PrintStackTrace(TextWriter w)
        {
            w.WriteLine("Error: " + Message);
            foreach (string frame in stack)
                w.WriteLine("  at " + frame);
            w.Flush();
        }
    }
}
