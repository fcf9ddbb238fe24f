/*
 * Performs the same split as string-split but returns the parts as a vector.
 */
namespace scheme {
    public class PrimitiveStringSplitVector : Primitive
    {
        public override string Name()
        {
            return "string-split-vector";
        }

        public override string Info()
        {
            return "(" + Name() + " s sep): the vector of the parts of s between the separators sep (a string or char)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            // The cast to object makes ToArray build an object[] rather than a char[][], with each
            // part held as its own char array.
            return PrimHelp.Split(arguments).Select(x => (object)x.ToCharArray()).ToArray();
        }
    }
}
