namespace scheme {
    public class PrimitiveEqP : Primitive
    {
        public override string Name()
        {
            return "eq?";
        }

        public override string Info()
        {
            return "(" + Name() + " a b): #t when a and b are the same object";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            object a = arguments[0], b = arguments[1];
            // Small numbers, characters and booleans are boxed anew each time, so they compare by value.
            return ReferenceEquals(a, b) || (a is long || a is char || a is bool) && a.Equals(b);
        }
    }
}
