/*
 * Scheme predicate primitive?, which returns Value.IsPrimitive of its one argument so that
 * built-in procedures can be told apart from other values.
 */
namespace scheme {
    public class PrimitivePrimitiveP : Primitive
    {
        public override string Name()
        {
            return "primitive?";
        }

        public override string Info()
        {
            return "(" + Name() + " v): #t when v is a primitive";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Value.IsPrimitive(arguments[0]);
        }
    }
}
