/*
 * Implements the eval primitive. Each call builds a fresh Scheme evaluator over the shared
 * globals, so definitions made by the evaluated form persist in the global environment. An
 * optional second argument is accepted but never read.
 */
namespace scheme {
    public class PrimitiveEval : Primitive
    {
        private Globals globals;

        public PrimitiveEval(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "eval";
        }

        public override string Info()
        {
            return "(" + Name() + " form env?): evaluates form in the global environment (env is ignored)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 2);
            return new Scheme(globals).Eval(arguments[0]);
        }
    }
}
