/*
 * Implements make-vector. It allocates an object array of n slots and fills every slot with the
 * same fill value, #f by default. One fill object is shared by all slots.
 */
namespace scheme {
    public class PrimitiveMakeVector : Primitive
    {
        public override string Name()
        {
            return "make-vector";
        }

        public override string Info()
        {
            return "(" + Name() + " n [fill]): a new vector of n elements fill (default #f)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 2);
            var v = new object[Value.AsInteger(arguments[0])];
            Array.Fill(v, arguments.Length > 1 ? arguments[1] : Value.F);
            return v;
        }
    }
}
