/*
 * Converts the one argument with Value.AsOutputPort, closes that port, and returns an empty Values
 * object so the call yields no result value.
 */
namespace scheme {
    public class PrimitiveCloseOutputPort : Primitive
    {
        public override string Name()
        {
            return "close-output-port";
        }

        public override string Info()
        {
            return "(" + Name() + " port): flushes and closes the output port";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            Value.AsOutputPort(arguments[0]).Close();
            return new Values();
        }
    }
}
