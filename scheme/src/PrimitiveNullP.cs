/*
 * Implements null?, delegating the empty-list test to Value.IsNil.
 */
namespace scheme {
    public class PrimitiveNullP : Primitive
    {
        public override string Name()
        {
            return "null?";
        }

        public override string Info()
        {
            return "(" + Name() + " v): #t when v is the empty list";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Value.IsNil(arguments[0]);
        }
    }
}
