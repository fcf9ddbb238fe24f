/*
 * Scheme predicate string?, which returns Value.IsString of its one argument.
 */
namespace scheme {
    public class PrimitiveStringP : Primitive
    {
        public override string Name()
        {
            return "string?";
        }

        public override string Info()
        {
            return "(" + Name() + " v): #t when v is a string";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Value.IsString(arguments[0]);
        }
    }
}
