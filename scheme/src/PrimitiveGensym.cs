/*
 * Implements gensym, taking no arguments and delegating to Compiler.Gensym.
 */
namespace scheme {
    public class PrimitiveGensym : Primitive
    {
        public override string Name()
        {
            return "gensym";
        }

        public override string Info()
        {
            return "(" + Name() + "): a new symbol, unlike any other";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 0);
            return Compiler.Gensym();
        }
    }
}
