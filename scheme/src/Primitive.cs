/*
 * Base of the built-in procedures. Each one supplies a name, a usage text and Apply. CheckArgs
 * builds its arity error from the argument count and the usage text.
 */
namespace scheme {
    public abstract class Primitive
    {
        public abstract string Name();

        public abstract string Info();

        public abstract object Apply(SourcePos pos, object[] arguments);

        // max -1 takes any number of arguments from min on.
        protected void CheckArgs(SourcePos pos, object[] arguments, int min, int max)
        {
            if (arguments.Length < min || (max >= 0 && arguments.Length > max))
                throw new SchemeError(Name() + ": wrong number of arguments (~a), usage: ~a",
                                      new object[] { (long)arguments.Length, Info() });
        }

        public override string ToString()
        {
            return "#<primitive " + Name() + ">";
        }
    }
}
