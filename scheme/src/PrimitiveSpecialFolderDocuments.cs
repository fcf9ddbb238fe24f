/*
 * Returns the current user's documents folder as a Scheme string; Environment.GetFolderPath gives
 * an empty string where the platform has no such folder.
 */
namespace scheme {
    public class PrimitiveSpecialFolderDocuments : Primitive
    {
        public override string Name()
        {
            return "special-folder-documents";
        }

        public override string Info()
        {
            return "(" + Name() + "): the user's documents folder";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 0);
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments).ToCharArray();
        }
    }
}
