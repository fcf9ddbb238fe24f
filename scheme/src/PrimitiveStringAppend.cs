/*
 * Concatenates the arguments after converting each one with PrimHelp.Str and returns the result as
 * a fresh char array; with no arguments the result is an empty string.
 */
namespace scheme {
    public class PrimitiveStringAppend : Primitive
    {
        public override string Name()
        {
            return "string-append";
        }

        public override string Info()
        {
            return "(" + Name() + " s ...): a new string joining the strings (or chars, symbols) s";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, -1);
            return string.Concat(arguments.Select(PrimHelp.Str)).ToCharArray();
        }
    }
}
