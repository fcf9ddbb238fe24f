/*
 * Implements make-directory. Directory.CreateDirectory creates any missing parents and does
 * nothing if the folder already exists. The primitive returns no values.
 */
namespace scheme {
    public class PrimitiveMakeDirectory : Primitive
    {
        public override string Name()
        {
            return "make-directory";
        }

        public override string Info()
        {
            return "(" + Name() + " path): creates the folder and any missing parent";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            Directory.CreateDirectory(Io.S(arguments[0]));
            return new Values();
        }
    }
}
