/*
 * Converts the one argument with Value.AsInputPort, closes that port, and returns an empty Values
 * object so the call yields no result value.
 */
namespace scheme {
    public class PrimitiveCloseInputPort : Primitive
    {
        public override string Name()
        {
            return "close-input-port";
        }

        public override string Info()
        {
            return "(" + Name() + " port): closes the input port";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            Value.AsInputPort(arguments[0]).Close();
            return new Values();
        }
    }
}
