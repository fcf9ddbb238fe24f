/*
 * Implements symbol?, returning the boolean from Value.IsSymbol. Printer writes any .NET string as
 * a bare symbol name, while Scheme strings are char arrays.
 */
namespace scheme {
    public class PrimitiveSymbolP : Primitive
    {
        public override string Name()
        {
            return "symbol?";
        }

        public override string Info()
        {
            return "(" + Name() + " v): #t when v is a symbol";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Value.IsSymbol(arguments[0]);
        }
    }
}
