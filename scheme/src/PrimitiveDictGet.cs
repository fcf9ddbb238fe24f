/*
 * Returns the value bound to the key; when the key is absent it falls back to the third argument
 * if given, otherwise Value.F, so without a default a stored #f and a missing key look the same.
 */
namespace scheme {
    public class PrimitiveDictGet : Primitive
    {
        public override string Name()
        {
            return "dict-get";
        }

        public override string Info()
        {
            return "(" + Name() + " dict key [default]): the value of key in dict, else default (or #f)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 3);
            return Value.AsDict(arguments[0]).TryGetValue(arguments[1], out object v) ? v : arguments.Length > 2 ? arguments[2] : Value.F;
        }
    }
}
