/*
 * Returns a fresh StringWriter as an output port; text written to it accumulates in memory until
 * it is read back as a string.
 */
namespace scheme {
    public class PrimitiveOpenOutputString : Primitive
    {
        public override string Name()
        {
            return "open-output-string";
        }

        public override string Info()
        {
            return "(" + Name() + "): an output port collecting a string for get-output-string";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 0);
            return new StringWriter();
        }
    }
}
