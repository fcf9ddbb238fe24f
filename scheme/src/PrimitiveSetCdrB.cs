/*
 * Overwrites the cdr of an existing pair in place, which changes the shape of every list that runs
 * through that pair; the result is an empty Values.
 */
namespace scheme {
    public class PrimitiveSetCdrB : Primitive
    {
        public override string Name()
        {
            return "set-cdr!";
        }

        public override string Info()
        {
            return "(" + Name() + " pair v): makes v the cdr of pair";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            PrimHelp.P(arguments[0]).cdr = arguments[1];
            return new Values();
        }
    }
}
