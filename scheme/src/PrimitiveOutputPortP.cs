/*
 * Scheme predicate output-port?, which passes its single argument to Value.IsOutputPort and
 * returns that test's boolean unchanged.
 */
namespace scheme {
    public class PrimitiveOutputPortP : Primitive
    {
        public override string Name()
        {
            return "output-port?";
        }

        public override string Info()
        {
            return "(" + Name() + " v): #t when v is an output port";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Value.IsOutputPort(arguments[0]);
        }
    }
}
