/*
 * Stores a character into a string's char array in place, so every holder of that array sees the
 * change; an index outside the array throws.
 */
namespace scheme {
    public class PrimitiveStringSetB : Primitive
    {
        public override string Name()
        {
            return "string-set!";
        }

        public override string Info()
        {
            return "(" + Name() + " s k c): puts the character c at index k of s";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 3, 3);
            Value.AsString(arguments[0])[Value.AsInteger(arguments[1])] = Value.AsChar(arguments[2]);
            return new Values();
        }
    }
}
