/*
 * base-name returns Path.GetFileName of one path string as a char array, which is empty for a path
 * ending in a separator.
 */
namespace scheme {
    public class PrimitiveBaseName : Primitive
    {
        public override string Name()
        {
            return "base-name";
        }

        public override string Info()
        {
            return "(" + Name() + " path): the file name without its folder";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Path.GetFileName(Io.S(arguments[0])).ToCharArray();
        }
    }
}
