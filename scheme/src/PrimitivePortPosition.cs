/*
 * Reports how far an input port has read by returning the port's own position field; globals
 * supplies the default port when the argument is left out.
 */
namespace scheme {
    public class PrimitivePortPosition : Primitive
    {
        private Globals globals;

        public PrimitivePortPosition(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "port-position";
        }

        public override string Info()
        {
            return "(" + Name() + " port?): the number of chars read from port or *input-port*";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 1);
            return Io.In(globals, arguments, 0).position;
        }
    }
}
