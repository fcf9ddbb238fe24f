/*
 * Implements make-dict. It returns a Dictionary that uses Value.EqualComparer, so two structurally
 * equal keys find the same entry.
 */
namespace scheme {
    public class PrimitiveMakeDict : Primitive
    {
        public override string Name()
        {
            return "make-dict";
        }

        public override string Info()
        {
            return "(" + Name() + "): a new empty dictionary; keys compare as equal? does";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 0);
            return new Dictionary<object, object>(Value.EqualComparer.Instance);
        }
    }
}
