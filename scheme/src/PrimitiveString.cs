/*
 * Builds a new string from the display text of each argument, as Printer.Print produces it with
 * its second argument false; with no arguments the result is an empty string.
 */
namespace scheme {
    public class PrimitiveString : Primitive
    {
        public override string Name()
        {
            return "string";
        }

        public override string Info()
        {
            return "(" + Name() + " x ...): a new string of the characters (or display texts) x";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, -1);
            return string.Concat(arguments.Select(x => Printer.Print(x, false))).ToCharArray();
        }
    }
}
