/*
 * Implements get-output-string. It returns the accumulated text of a port only when that port is
 * backed by a StringWriter, as a fresh char array.
 */
namespace scheme {
    public class PrimitiveGetOutputString : Primitive
    {
        public override string Name()
        {
            return "get-output-string";
        }

        public override string Info()
        {
            return "(" + Name() + " port): the text written so far to a port from open-output-string";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            // Any other output port raises a SchemeError instead of returning text.
            if (Value.AsOutputPort(arguments[0]) is StringWriter w)
                return w.ToString().ToCharArray();
            throw new SchemeError("not a string port: ~s", arguments);
        }
    }
}
