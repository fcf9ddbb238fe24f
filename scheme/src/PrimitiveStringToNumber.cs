/*
 * Parses a trimmed string as an exact integer first, then as a double, and returns false when
 * neither attempt succeeds, including for an empty string.
 */
using System.Globalization;

namespace scheme {
    public class PrimitiveStringToNumber : Primitive
    {
        public override string Name()
        {
            return "string->number";
        }

        public override string Info()
        {
            return "(" + Name() + " str): the number that str (blanks around it aside) writes, else #f";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            string s = new string(Value.AsString(arguments[0])).Trim();
            // Only a leading sign is allowed, so "+7" gives 7, while "1.5" and "1e3" fall through
            // to the double attempt.
            if (long.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long l))
                return l;
            // The double attempt needs a last char that is a digit or a dot, so "1e3" gives 1000.0
            // and "5." gives 5.0, while "Infinity" and "NaN" are refused.
            if (s.Length > 0 && (char.IsDigit(s[^1]) || s[^1] == '.') && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
                return d;
            return false;
        }
    }
}
