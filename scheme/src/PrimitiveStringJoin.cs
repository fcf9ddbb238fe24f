/*
 * Joins the display texts of a list's elements into one string, using the optional separator
 * converted by PrimHelp.Str, or an empty separator when it is omitted.
 */
namespace scheme {
    public class PrimitiveStringJoin : Primitive
    {
        public override string Name()
        {
            return "string-join";
        }

        public override string Info()
        {
            return "(" + Name() + " list [sep]): the display texts of the elements of list joined with sep (a string or char, default none)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 2);
            return string.Join(arguments.Length > 1 ? PrimHelp.Str(arguments[1]) : "", Value.AsPair(arguments[0]).ToList().Select(x => Printer.Print(x, false))).ToCharArray();
        }
    }
}
