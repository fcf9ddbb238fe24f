/*
 * Stores the value through the indexer, which adds a new key or overwrites the value of an
 * existing one, so a duplicate key never raises; returns empty Values.
 */
namespace scheme {
    public class PrimitiveDictPut : Primitive
    {
        public override string Name()
        {
            return "dict-put";
        }

        public override string Info()
        {
            return "(" + Name() + " dict key value): binds key to value in dict";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 3, 3);
            Value.AsDict(arguments[0])[arguments[1]] = arguments[2];
            return new Values();
        }
    }
}
