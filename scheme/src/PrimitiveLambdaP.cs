/*
 * Implements lambda?, delegating to Value.IsLambda.
 */
namespace scheme {
    public class PrimitiveLambdaP : Primitive
    {
        public override string Name()
        {
            return "lambda?";
        }

        public override string Info()
        {
            return "(" + Name() + " v): #t when v is a compiled procedure (lambda)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Value.IsLambda(arguments[0]);
        }
    }
}
