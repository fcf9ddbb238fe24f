/*
 * Implements length. It takes the count of the argument's list and widens it to long, the exact
 * integer type.
 */
namespace scheme {
    public class PrimitiveLength : Primitive
    {
        public override string Name()
        {
            return "length";
        }

        public override string Info()
        {
            return "(" + Name() + " list): the number of elements of list";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return (long)Value.AsPair(arguments[0]).Length();
        }
    }
}
