/*
 * Implements vector-set!, which stores into the vector's object array in place. Every holder of
 * that vector sees the change.
 */
namespace scheme {
    public class PrimitiveVectorSetB : Primitive
    {
        public override string Name()
        {
            return "vector-set!";
        }

        public override string Info()
        {
            return "(" + Name() + " v k x): puts x at index k of the vector v";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 3, 3);
            Value.AsVector(arguments[0])[Value.AsInteger(arguments[1])] = arguments[2];
            // An empty Values is returned as the no-result value, so a REPL prints nothing for it.
            return new Values();
        }
    }
}
