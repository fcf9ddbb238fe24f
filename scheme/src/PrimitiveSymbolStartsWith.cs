/*
 * Implements symbol-starts-with?, which tests a symbol's name against a prefix. PrimHelp.Str turns
 * the prefix argument into a .NET string.
 */
namespace scheme {
    public class PrimitiveSymbolStartsWith : Primitive
    {
        public override string Name()
        {
            return "symbol-starts-with?";
        }

        public override string Info()
        {
            return "(" + Name() + " sym prefix): #t when the name of sym starts with prefix (a string or symbol)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            // The ordinal comparison matches char by char with no culture rules. So an empty
            // prefix gives #t for every symbol.
            return Value.AsSymbol(arguments[0]).StartsWith(PrimHelp.Str(arguments[1]), StringComparison.Ordinal);
        }
    }
}
