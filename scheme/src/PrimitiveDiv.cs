/*
 * With one argument returns PrimHelp.Div(1, n), the reciprocal, so (/ 4) computes 1 divided by 4;
 * with more arguments it passes them and PrimHelp.Div to Arith.Fold.
 */
namespace scheme {
    public class PrimitiveDiv : Primitive
    {
        public override string Name()
        {
            return "/";
        }

        public override string Info()
        {
            return "(" + Name() + " n d ...): n divided by the others, or 1/n; exact when integers divide evenly";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, -1);
            return arguments.Length == 1 ? PrimHelp.Div(1L, Arith.Num(arguments[0], Name())) : Arith.Fold(Name(), arguments, PrimHelp.Div);
        }
    }
}
