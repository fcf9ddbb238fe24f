/*
 * Implements inexact->exact. An integer is returned unchanged, and anything else is read as a real
 * and truncated toward zero to a long, so 2.7 gives 2 and -2.7 gives -2.
 */
using System;

namespace scheme {

    public class PrimitiveInexactToExact : Primitive
    {
        public override string Name()
        {
            return "inexact->exact";
        }

        public override string Info()
        {
            return "(" + Name() + " n): converts n to an exact number";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            if (Value.IsInteger(arguments[0]))
                return arguments[0];
            else
                return (long)Math.Truncate(Value.AsReal(arguments[0]));
        }
    }

}
