/*
 * Implements get-property. It looks up a key in the entries Io.Properties reads from a file and
 * returns the value as a char array, or the default, or #f.
 */
namespace scheme {
    public class PrimitiveGetProperty : Primitive
    {
        public override string Name()
        {
            return "get-property";
        }

        public override string Info()
        {
            return "(" + Name() + " file key default?): the value of key in a key=value file, else default or #f";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 3);
            string key = Io.S(arguments[1]);
            // The comparison is an ordinal, case-sensitive string compare. With duplicate keys,
            // the first entry in file order wins.
            var entry = Io.Properties(arguments[0]).FirstOrDefault(p => p[0] == key);
            return entry != null ? entry[1].ToCharArray() : arguments.Length > 2 ? arguments[2] : Value.F;
        }
    }
}
