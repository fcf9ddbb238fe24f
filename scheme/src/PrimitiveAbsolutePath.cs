/*
 * absolute-path resolves one path string against the current directory with Path.GetFullPath and
 * returns the result as a char array.
 */
namespace scheme {
    public class PrimitiveAbsolutePath : Primitive
    {
        public override string Name()
        {
            return "absolute-path";
        }

        public override string Info()
        {
            return "(" + Name() + " path): the full path, relative to the current folder";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Path.GetFullPath(Io.S(arguments[0])).ToCharArray();
        }
    }
}
