/*
 * Raises a SchemeError built from a message and any irritants: the message is printed the way
 * display shows it, and each irritant with the print flag set to true.
 */
namespace scheme {
    public class PrimitiveError : Primitive
    {
        public override string Name()
        {
            return "error";
        }

        public override string Info()
        {
            return "(" + Name() + " message irritant ...): raises an error with the message and the irritants";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, -1);
            var sb = new System.Text.StringBuilder(Printer.Print(arguments[0], false));
            // Each irritant follows a single space, so message m with irritants 1 and 2 gives the
            // text m 1 2.
            for (int i = 1; i < arguments.Length; ++i)
                sb.Append(' ').Append(Printer.Print(arguments[i], true));
            // The built text is passed as the argument to a ~a format rather than as the format
            // itself, so tildes inside it are not read as directives.
            throw new SchemeError("~a", new object[] { sb.ToString().ToCharArray() });
        }
    }
}
