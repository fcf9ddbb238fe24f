/*
 * boolean? takes exactly one argument and returns what Value.IsBoolean reports for it, which the
 * usage text describes as #t for #t or #f.
 */
namespace scheme {
    public class PrimitiveBooleanP : Primitive
    {
        public override string Name()
        {
            return "boolean?";
        }

        public override string Info()
        {
            return "(" + Name() + " v): #t when v is #t or #f";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Value.IsBoolean(arguments[0]);
        }
    }
}
