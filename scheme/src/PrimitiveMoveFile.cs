/*
 * Implements move-file. It calls File.Move with overwrite set to true, so an existing destination
 * file is replaced.
 */
namespace scheme {
    public class PrimitiveMoveFile : Primitive
    {
        public override string Name()
        {
            return "move-file";
        }

        public override string Info()
        {
            return "(" + Name() + " from to): moves or renames the file, replacing to";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            File.Move(Io.S(arguments[0]), Io.S(arguments[1]), true);
            return new Values();
        }
    }
}
