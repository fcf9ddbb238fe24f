/*
 * Splits one CSV line into a list of field strings in a single pass that tracks whether it is
 * inside double quotes; the separator is the optional char argument, or a comma when that is
 * absent.
 */
namespace scheme {
    public class PrimitiveCsvLineToFields : Primitive
    {
        public override string Name()
        {
            return "csv-line->fields";
        }

        public override string Info()
        {
            return "(" + Name() + " line [sep]): the list of the fields of a CSV line split at the char sep (default comma); a field in double quotes is kept whole, \"\" in it is a quote";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 2);
            char[] s = Value.AsString(arguments[0]);
            char sep = arguments.Length > 1 ? Value.AsChar(arguments[1]) : ',';
            var fields = new List<string>();
            var f = new System.Text.StringBuilder();
            bool quoted = false;
            // The loop runs one step past the end so that the last field is flushed; an empty line
            // therefore still yields one empty field.
            for (int i = 0; i <= s.Length; ++i) {
                // A separator splits only outside quotes; inside quotes a doubled quote adds one
                // quote, and any other quote just flips the flag and is dropped, so x,"a,b" gives
                // x and a,b.
                if (i == s.Length || !quoted && s[i] == sep) {
                    fields.Add(f.ToString());
                    f.Clear();
                } else if (s[i] != '"')
                    f.Append(s[i]);
                else if (quoted && i + 1 < s.Length && s[i + 1] == '"')
                    f.Append(s[++i]);
                else
                    quoted = !quoted;
            }
            return PrimHelp.Strs(fields);
        }
    }
}
