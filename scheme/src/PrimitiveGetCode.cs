/*
 * Implements get-code. It takes a lambda's code sequence, copies it into an object array and
 * builds a Scheme list from it.
 */
namespace scheme {
    public class PrimitiveGetCode : Primitive
    {
        public override string Name()
        {
            return "get-code";
        }

        public override string Info()
        {
            return "(" + Name() + " fn): the instructions of the lambda fn as a list";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Pair.List(Value.AsLambda(arguments[0]).code.ToArray<object>());
        }
    }
}
