/*
 * Implements vector. Scheme vectors are object arrays, so the argument array itself already holds
 * the elements.
 */
namespace scheme {
    public class PrimitiveVector : Primitive
    {
        public override string Name()
        {
            return "vector";
        }

        public override string Info()
        {
            return "(" + Name() + " x ...): a new vector of the arguments";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, -1);
            // Clone gives the new vector its own array, so it never shares storage with the
            // arguments array the VM built.
            return arguments.Clone();
        }
    }
}
