/*
 * Implements values, which builds the multiple-value result that FLATTEN_MULTVALS in the VM
 * spreads back onto the stack.
 */
namespace scheme {
    public class PrimitiveValues : Primitive
    {
        public override string Name()
        {
            return "values";
        }

        public override string Info()
        {
            return "(" + Name() + " v ...): returns its arguments as multiple values";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, -1);
            // Exactly one argument is returned bare, so (values x) is the same as x. Zero
            // arguments give an empty Values, which prints as nothing.
            return arguments.Length == 1 ? arguments[0] : new Values(arguments);
        }
    }
}
