/*
 * Implements vector?, which returns the boolean from Value.IsVector for its single argument.
 */
namespace scheme {
    public class PrimitiveVectorP : Primitive
    {
        public override string Name()
        {
            return "vector?";
        }

        public override string Info()
        {
            return "(" + Name() + " v): #t when v is a vector";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Value.IsVector(arguments[0]);
        }
    }
}
