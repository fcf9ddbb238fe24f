/*
 * Implements vector-length. The array length is returned as long, the exact-integer type this
 * interpreter prints.
 */
namespace scheme {
    public class PrimitiveVectorLength : Primitive
    {
        public override string Name()
        {
            return "vector-length";
        }

        public override string Info()
        {
            return "(" + Name() + " v): the number of elements of the vector v";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return (long)Value.AsVector(arguments[0]).Length;
        }
    }
}
