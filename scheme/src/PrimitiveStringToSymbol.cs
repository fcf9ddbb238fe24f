/*
 * Implements string->symbol. The Scheme string is a char array, so it is copied into a .NET string
 * and passed to Value.Intern, whose result is the symbol.
 */
namespace scheme {
    public class PrimitiveStringToSymbol : Primitive
    {
        public override string Name()
        {
            return "string->symbol";
        }

        public override string Info()
        {
            return "(" + Name() + " s): the symbol named s";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Value.Intern(new string(Value.AsString(arguments[0])));
        }
    }
}
