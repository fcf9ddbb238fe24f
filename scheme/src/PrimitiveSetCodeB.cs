/*
 * Replaces a lambda's code with a new list built from a Scheme list, each element converted to an
 * instruction by Io.Instr; the old code list is replaced, not edited.
 */
namespace scheme {
    public class PrimitiveSetCodeB : Primitive
    {
        public override string Name()
        {
            return "set-code!";
        }

        public override string Info()
        {
            return "(" + Name() + " fn instructions): replaces the code of the lambda fn by the list of instructions";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            Value.AsLambda(arguments[0]).code = Value.AsPair(arguments[1]).ToList().Select(Io.Instr).ToList();
            return new Values();
        }
    }
}
