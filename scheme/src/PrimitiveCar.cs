/*
 * Converts the one argument with Value.AsPair, and when Value.IsPair rejects the result it raises
 * a SchemeError about an empty list instead of reading the car field.
 */
namespace scheme {
    public class PrimitiveCar : Primitive
    {
        public override string Name()
        {
            return "car";
        }

        public override string Info()
        {
            return "(" + Name() + " pair): returns the first element of pair";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            Pair p = Value.AsPair(arguments[0]);
            if (!Value.IsPair(p))
                throw new SchemeError("car: empty list", Array.Empty<object>());
            return p.car;
        }
    }
}
