/*
 * With no argument returns the process's current folder as a char array; with one argument it
 * first sets that folder through Directory.SetCurrentDirectory and then returns the new path.
 */
namespace scheme {
    public class PrimitiveCurrentDirectory : Primitive
    {
        public override string Name()
        {
            return "current-directory";
        }

        public override string Info()
        {
            return "(" + Name() + " path?): the current folder; with path, changes to it first";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 1);
            if (arguments.Length > 0)
                Directory.SetCurrentDirectory(Io.S(arguments[0]));
            return Directory.GetCurrentDirectory().ToCharArray();
        }
    }
}
