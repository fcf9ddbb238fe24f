using System.Globalization;
using System.Text;

namespace scheme {
    // Argument helpers of the port, file, date, code and byte primitives.
    public static class Io
    {
        public static string S(object o) => new string(Value.AsString(o));

        // Argument i, else the port bound to *input-port* / *output-port* at call time.
        public static TextStream In(Globals g, object[] a, int i) => Value.AsInputPort(a.Length > i ? a[i] : g.Resolve("*input-port*"));

        public static TextWriter Out(Globals g, object[] a, int i) => Value.AsOutputPort(a.Length > i ? a[i] : g.Resolve("*output-port*"));

        public static string ExistingFile(object o)
        {
            string path = S(o);
            return File.Exists(path) ? path : throw new SchemeError("file not found: ~s", new[] { o });
        }

        public static Pair Paths(IEnumerable<string> paths) =>
            Pair.List(paths.Select(Path.GetFullPath).Order(StringComparer.Ordinal).Select(p => (object)p.ToCharArray()).ToArray());

        // The key=value lines of a properties file, trimmed; blank lines and # or ! comments skipped.
        public static IEnumerable<string[]> Properties(object file) =>
            File.ReadAllLines(S(file)).Select(l => l.Trim()).Where(l => l.Length > 0 && l[0] != '#' && l[0] != '!' && l.Contains('='))
                .Select(l => l.Split('=', 2).Select(p => p.Trim()).ToArray());

        // A yyyymmdd[hh] or dd.mm.yyyy date as time since 1970-01-01, or null.
        public static TimeSpan? Date(object o)
        {
            if (DateTime.TryParseExact(S(o).Trim(), new[] { "yyyyMMdd", "yyyyMMddHH", "d.M.yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d))
                return d - DateTime.UnixEpoch;
            return null;
        }

        // A string's UTF-8 bytes, or the byte[] of a native value.
        public static byte[] Bytes(object o) =>
            o is char[] s ? Encoding.UTF8.GetBytes(s) : Value.AsNativeValue(o).value as byte[] ?? throw new SchemeError("not bytes: ~s", new[] { o });

        public static Instruction Instr(object o) =>
            (o is NativeValue n ? n.value : o) as Instruction ?? throw new SchemeError("not an instruction: ~s", new[] { o });
    }
}
