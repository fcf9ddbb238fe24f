/*
 * Implements make-string. It allocates n chars from the integer argument and fills them with the
 * given char, or with a space by default.
 */
namespace scheme {
    public class PrimitiveMakeString : Primitive
    {
        public override string Name()
        {
            return "make-string";
        }

        public override string Info()
        {
            return "(" + Name() + " n [c]): a new string of n characters c (default space)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 2);
            var s = new char[Value.AsInteger(arguments[0])];
            Array.Fill(s, arguments.Length > 1 ? Value.AsChar(arguments[1]) : ' ');
            return s;
        }
    }
}
