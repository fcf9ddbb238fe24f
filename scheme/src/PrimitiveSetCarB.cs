/*
 * Overwrites the car of an existing pair in place, so every reference to that pair sees the new
 * value; the result is an empty Values.
 */
namespace scheme {
    public class PrimitiveSetCarB : Primitive
    {
        public override string Name()
        {
            return "set-car!";
        }

        public override string Info()
        {
            return "(" + Name() + " pair v): makes v the car of pair";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            PrimHelp.P(arguments[0]).car = arguments[1];
            return new Values();
        }
    }
}
