/*
 * Unwraps the native value held by its one argument, casts it to IDisposable and disposes it; a
 * wrapped object that is not disposable makes the cast throw InvalidCastException.
 */
namespace scheme {
    public class PrimitiveCloseJson : Primitive
    {
        public override string Name()
        {
            return "close-json";
        }

        public override string Info()
        {
            return "(" + Name() + " json): closes a reader that open-json-file opened";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            ((IDisposable)Value.AsNativeValue(arguments[0]).value).Dispose();
            return new Values();
        }
    }
}
