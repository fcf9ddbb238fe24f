/*
 * Returns Path.GetDirectoryName of the path as a char array; for a root path such as / that method
 * returns null, and the ?? turns the null into an empty string.
 */
namespace scheme {
    public class PrimitiveDirectoryName : Primitive
    {
        public override string Name()
        {
            return "directory-name";
        }

        public override string Info()
        {
            return "(" + Name() + " path): the folder part of the path, \"\" when it has none";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return (Path.GetDirectoryName(Io.S(arguments[0])) ?? "").ToCharArray();
        }
    }
}
