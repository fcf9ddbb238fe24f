/*
 * Implements input-port?, delegating the test to Value.IsInputPort.
 */
namespace scheme {
    public class PrimitiveInputPortP : Primitive
    {
        public override string Name()
        {
            return "input-port?";
        }

        public override string Info()
        {
            return "(" + Name() + " v): #t when v is an input port";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Value.IsInputPort(arguments[0]);
        }
    }
}
