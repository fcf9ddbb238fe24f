/*
 * Implements symbol->string. A symbol is a .NET string, and ToCharArray makes a fresh char array,
 * so changing the result leaves the symbol untouched.
 */
namespace scheme {
    public class PrimitiveSymbolToString : Primitive
    {
        public override string Name()
        {
            return "symbol->string";
        }

        public override string Info()
        {
            return "(" + Name() + " sym): a new string holding the name of sym";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Value.AsSymbol(arguments[0]).ToCharArray();
        }
    }
}
