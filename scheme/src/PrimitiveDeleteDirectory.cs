/*
 * Deletes a folder with Directory.Delete; the recursive flag is true only when a second argument
 * is present and Value.IsTrue holds for it, so by default a non-empty folder makes the call throw.
 */
namespace scheme {
    public class PrimitiveDeleteDirectory : Primitive
    {
        public override string Name()
        {
            return "delete-directory";
        }

        public override string Info()
        {
            return "(" + Name() + " path recursive?): deletes the folder, which must be empty unless recursive is #t";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 2);
            Directory.Delete(Io.S(arguments[0]), arguments.Length > 1 && Value.IsTrue(arguments[1]));
            return new Values();
        }
    }
}
