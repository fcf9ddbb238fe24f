/*
 * Clears the interpreter's record of loaded modules so that later requires load them again.
 */
namespace scheme {
    public class PrimitiveResetModules : Primitive
    {
        private Globals globals;

        public PrimitiveResetModules(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "reset-modules";
        }

        public override string Info()
        {
            return "(" + Name() + "): forgets the loaded modules, so that require loads them again";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 0);
            // Both steps are needed: globals drops its internal module table, and the
            // Scheme-visible *modules* variable is rebound to the empty list to match it.
            globals.ResetModules();
            globals.Bind("*modules*", Value.NIL);
            return new Values();
        }
    }
}
