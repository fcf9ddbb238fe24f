/*
 * Removes all entries from the dictionary argument in place, so every other reference to the same
 * dict then sees it empty; returns empty Values.
 */
namespace scheme {
    public class PrimitiveDictClear : Primitive
    {
        public override string Name()
        {
            return "dict-clear";
        }

        public override string Info()
        {
            return "(" + Name() + " dict): removes every key from dict";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            Value.AsDict(arguments[0]).Clear();
            return new Values();
        }
    }
}
