/*
 * Copies a string. Scheme strings are char arrays here, so Clone makes a new array, and
 * string-set! on the copy leaves the original alone.
 */
namespace scheme {
    public class PrimitiveStringCopy : Primitive
    {
        public override string Name()
        {
            return "string-copy";
        }

        public override string Info()
        {
            return "(" + Name() + " s): a new string with the characters of s";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Value.AsString(arguments[0]).Clone();
        }
    }
}
