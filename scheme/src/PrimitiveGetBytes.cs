/*
 * Implements get-bytes. It converts the string argument with Io.Bytes and wraps the byte array in
 * a NativeValue so Scheme code can pass it around unchanged.
 */
namespace scheme {
    public class PrimitiveGetBytes : Primitive
    {
        public override string Name()
        {
            return "get-bytes";
        }

        public override string Info()
        {
            return "(" + Name() + " s): the UTF-8 bytes of the string s as a native byte array";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return new NativeValue(Io.Bytes(Value.AsString(arguments[0])));
        }
    }
}
