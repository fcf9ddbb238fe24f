/*
 * Implements substring, which copies part of a char-array string by index. The end index is
 * optional and defaults to the string's length.
 */
namespace scheme {
    public class PrimitiveSubstring : Primitive
    {
        public override string Name()
        {
            return "substring";
        }

        public override string Info()
        {
            return "(" + Name() + " s start [end]): a new string of the characters of s from start to before end (default: its end)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 3);
            char[] s = Value.AsString(arguments[0]);
            // A C# range on an array makes a new array, so the result never shares storage with s.
            // For example, (substring "hello" 1 3) gives "el", and equal start and end give an
            // empty string. Indices outside 0..length, or a start past the end, make the range
            // throw.
            return s[(int)Value.AsInteger(arguments[1])..(arguments.Length > 2 ? (int)Value.AsInteger(arguments[2]) : s.Length)];
        }
    }
}
