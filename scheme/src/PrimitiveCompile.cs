/*
 * Compiles one form by building a new Compiler on every call and returning the result of its
 * CompileTop, so no compiler instance is shared between calls.
 */
namespace scheme {
    public class PrimitiveCompile : Primitive
    {
        public PrimitiveCompile(Globals globals)
        {
        }

        public override string Name()
        {
            return "compile";
        }

        public override string Info()
        {
            return "(" + Name() + " form): a lambda of no arguments running the compiled form";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return new Compiler().CompileTop(arguments[0]);
        }
    }
}
