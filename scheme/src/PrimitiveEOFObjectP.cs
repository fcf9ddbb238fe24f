/*
 * Returns Value.IsEOF for the single argument without converting it first, so a value of any kind
 * may be passed in.
 */
namespace scheme {
    public class PrimitiveEOFObjectP : Primitive
    {
        public override string Name()
        {
            return "eof-object?";
        }

        public override string Info()
        {
            return "(" + Name() + " v): #t when v is the end-of-file object";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Value.IsEOF(arguments[0]);
        }
    }
}
