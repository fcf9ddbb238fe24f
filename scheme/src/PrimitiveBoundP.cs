/*
 * Implements bound? for exactly one argument: it converts the argument to a symbol and returns
 * whether the shared Globals table reports a global binding for it.
 */
namespace scheme {
    public class PrimitiveBoundP : Primitive
    {
        private Globals globals;

        public PrimitiveBoundP(Globals globals)
        {
            this.globals = globals;
        }

        public override string Name()
        {
            return "bound?";
        }

        public override string Info()
        {
            return "(" + Name() + " symbol): #t when symbol has a global value";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return globals.IsBound(Value.AsSymbol(arguments[0]));
        }
    }
}
