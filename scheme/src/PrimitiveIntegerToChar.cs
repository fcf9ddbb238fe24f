/*
 * Implements integer->char. It accepts codes from 0 to 65535, the range of a single UTF-16 char.
 */
namespace scheme {
    public class PrimitiveIntegerToChar : Primitive
    {
        public override string Name()
        {
            return "integer->char";
        }

        public override string Info()
        {
            return "(" + Name() + " n): the character with code n (0 to 65535)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            long n = Value.AsInteger(arguments[0]);
            // A negative or larger code raises a SchemeError instead of wrapping around in the
            // cast.
            return n >= 0 && n <= char.MaxValue ? (char)n : throw new SchemeError("no character code: ~a", arguments);
        }
    }
}
