/*
 * Implements load. Each call checks the path with Io.ExistingFile and evaluates the whole file
 * again with a fresh Scheme over the shared globals. The value of the file's last form is
 * returned.
 */
namespace scheme {
    public class PrimitiveLoad : Primitive
    {
        private Globals globals;

        public PrimitiveLoad(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "load";
        }

        public override string Info()
        {
            return "(" + Name() + " path): evaluates the file each time; the value of its last form";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return new Scheme(globals).EvalFile(Io.ExistingFile(arguments[0]));
        }
    }
}
