/*
 * Implements get-env. The argument goes through Value.AsLambda, and the env field it captured is
 * returned as is.
 */
namespace scheme {
    public class PrimitiveGetEnv : Primitive
    {
        public override string Name()
        {
            return "get-env";
        }

        public override string Info()
        {
            return "(" + Name() + " fn): returns the environment from the lambda fn";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Value.AsLambda(arguments[0]).env;
        }
    }

}
