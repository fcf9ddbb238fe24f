/*
 * Implements move-directory. It calls Directory.Move with the two string paths and returns no
 * values.
 */
namespace scheme {
    public class PrimitiveMoveDirectory : Primitive
    {
        public override string Name()
        {
            return "move-directory";
        }

        public override string Info()
        {
            return "(" + Name() + " from to): moves or renames the folder";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            Directory.Move(Io.S(arguments[0]), Io.S(arguments[1]));
            return new Values();
        }
    }
}
