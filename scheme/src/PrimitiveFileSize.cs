/*
 * Implements file-size. It returns the byte length of a file that Io.ExistingFile has checked, as
 * an exact long.
 */
namespace scheme {
    public class PrimitiveFileSize : Primitive
    {
        public override string Name()
        {
            return "file-size";
        }

        public override string Info()
        {
            return "(" + Name() + " path): the size of the file in bytes";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return new FileInfo(Io.ExistingFile(arguments[0])).Length;
        }
    }
}
