/*
 * Copies one file to a second path with overwrite set to true, so an existing destination file is
 * replaced rather than causing File.Copy to throw; returns empty Values.
 */
namespace scheme {
    public class PrimitiveCopyFile : Primitive
    {
        public override string Name()
        {
            return "copy-file";
        }

        public override string Info()
        {
            return "(" + Name() + " from to): copies the file, replacing to";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            File.Copy(Io.S(arguments[0]), Io.S(arguments[1]), true);
            return new Values();
        }
    }
}
