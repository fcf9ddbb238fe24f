/*
 * Implements exit. It flushes standard output and standard error, then ends the process with a
 * code taken from an optional argument.
 */
namespace scheme {
    public class PrimitiveExit : Primitive
    {
        public override string Name()
        {
            return "exit";
        }

        public override string Info()
        {
            return "(" + Name() + " [code]): flushes the output and ends the process with code (default 0; #t 0, #f 1)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 1);
            // With no argument the code is 0L. A boolean maps #t to 0 and #f to 1; any other value
            // is read as an integer and cast to int.
            object c = arguments.Length > 0 ? arguments[0] : 0L;
            Console.Out.Flush();
            Console.Error.Flush();
            Environment.Exit(c is bool b ? (b ? 0 : 1) : (int)Value.AsInteger(c));
            return new Values();
        }
    }
}
