/*
 * Implements vector-ref. Value.AsInteger gives a long, which C# accepts directly as an array
 * index.
 */
namespace scheme {
    public class PrimitiveVectorRef : Primitive
    {
        public override string Name()
        {
            return "vector-ref";
        }

        public override string Info()
        {
            return "(" + Name() + " v k): the element at index k of the vector v";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            // An index outside the vector throws IndexOutOfRangeException. CallPrimitive in the VM
            // turns that into a SchemeError prefixed with "vector-ref".
            return Value.AsVector(arguments[0])[Value.AsInteger(arguments[1])];
        }
    }
}
