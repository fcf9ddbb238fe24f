/*
 * Copies the dictionary's keys into an array before building the list with Pair.List, so later
 * dict-put or dict-clear calls do not change the returned list.
 */
namespace scheme {
    public class PrimitiveDictKeys : Primitive
    {
        public override string Name()
        {
            return "dict-keys";
        }

        public override string Info()
        {
            return "(" + Name() + " dict): the list of the keys of dict";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Pair.List(Value.AsDict(arguments[0]).Keys.ToArray());
        }
    }
}
