/*
 * Copies the dictionary's values into an array and lists them with Pair.List; a value bound under
 * two keys appears twice, once for each entry.
 */
namespace scheme {
    public class PrimitiveDictValues : Primitive
    {
        public override string Name()
        {
            return "dict-values";
        }

        public override string Info()
        {
            return "(" + Name() + " dict): the list of the values of dict";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Pair.List(Value.AsDict(arguments[0]).Values.ToArray());
        }
    }
}
