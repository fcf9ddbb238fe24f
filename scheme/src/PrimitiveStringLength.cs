/*
 * Length of a Scheme string, which is the length of its char array, widened to long because
 * integers are longs here.
 */
namespace scheme {
    public class PrimitiveStringLength : Primitive
    {
        public override string Name()
        {
            return "string-length";
        }

        public override string Info()
        {
            return "(" + Name() + " s): the number of characters of s";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return (long)Value.AsString(arguments[0]).Length;
        }
    }
}
