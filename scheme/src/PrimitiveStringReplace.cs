/*
 * Replaces every occurrence of one string or char with another on a copy made by new string, so
 * the argument's char array is left unchanged; an empty old string makes Replace throw.
 */
namespace scheme {
    public class PrimitiveStringReplace : Primitive
    {
        public override string Name()
        {
            return "string-replace";
        }

        public override string Info()
        {
            return "(" + Name() + " s old new): a new string: s with every old replaced by new (strings or chars)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 3, 3);
            return new string(Value.AsString(arguments[0])).Replace(PrimHelp.Str(arguments[1]), PrimHelp.Str(arguments[2])).ToCharArray();
        }
    }
}
