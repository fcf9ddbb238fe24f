/*
 * Makes an input port over an in-memory string, a StringReader wrapped in the same TextStream type
 * that open-input-file returns, so the same reading primitives work on both.
 */
namespace scheme {
    public class PrimitiveOpenInputString : Primitive
    {
        public override string Name()
        {
            return "open-input-string";
        }

        public override string Info()
        {
            return "(" + Name() + " s): an input port reading the string s";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return new TextStream(new StringReader(Io.S(arguments[0])), "{string}");
        }
    }
}
