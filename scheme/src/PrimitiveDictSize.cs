/*
 * Returns the dictionary's Count widened to long; an empty dict gives 0, and each distinct key
 * adds one whatever value it is bound to.
 */
namespace scheme {
    public class PrimitiveDictSize : Primitive
    {
        public override string Name()
        {
            return "dict-size";
        }

        public override string Info()
        {
            return "(" + Name() + " dict): the number of keys in dict";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return (long)Value.AsDict(arguments[0]).Count;
        }
    }
}
