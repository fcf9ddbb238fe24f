/*
 * Scheme predicate real?, built on Value.IsNumber, so every number the interpreter represents,
 * exact integers included, counts as real.
 */
namespace scheme {
    public class PrimitiveRealP : Primitive
    {
        public override string Name()
        {
            return "real?";
        }

        public override string Info()
        {
            return "(" + Name() + " v): #t when v is a number";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Value.IsNumber(arguments[0]);
        }
    }
}
