/*
 * Returns the current user's application-data folder as a Scheme string; Environment.GetFolderPath
 * gives an empty string where the platform has no such folder.
 */
namespace scheme {
    public class PrimitiveSpecialFolderApplicationData : Primitive
    {
        public override string Name()
        {
            return "special-folder-application-data";
        }

        public override string Info()
        {
            return "(" + Name() + "): the user's application-data folder";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 0);
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).ToCharArray();
        }
    }
}
