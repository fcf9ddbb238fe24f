/*
 * Turns the argument into a path with Io.ExistingFile, deletes that file with File.Delete, and
 * returns empty Values instead of a result value.
 */
namespace scheme {
    public class PrimitiveDeleteFile : Primitive
    {
        public override string Name()
        {
            return "delete-file";
        }

        public override string Info()
        {
            return "(" + Name() + " path): deletes the file";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            File.Delete(Io.ExistingFile(arguments[0]));
            return new Values();
        }
    }
}
