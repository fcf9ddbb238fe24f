/*
 * Returns ContainsKey of the dictionary for the key argument, so membership follows whatever key
 * comparer that dictionary was built with.
 */
namespace scheme {
    public class PrimitiveDictContains : Primitive
    {
        public override string Name()
        {
            return "dict-contains";
        }

        public override string Info()
        {
            return "(" + Name() + " dict key): #t when dict holds key";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            return Value.AsDict(arguments[0]).ContainsKey(arguments[1]);
        }
    }
}
