/*
 * Turns each key-value entry into a new Pair of the key and the value and passes them as an array
 * to Pair.List; the pairs are fresh, so changing them does not change the dict.
 */
namespace scheme {
    public class PrimitiveDictEntries : Primitive
    {
        public override string Name()
        {
            return "dict-entries";
        }

        public override string Info()
        {
            return "(" + Name() + " dict): the list of the entries (key . value) of dict";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Pair.List(Value.AsDict(arguments[0]).Select(e => (object)new Pair(e.Key, e.Value)).ToArray());
        }
    }
}
