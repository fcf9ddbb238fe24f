/*
 * Implements the env-var primitive. It looks up one process environment variable by name and
 * returns its value as a Scheme string, which is a char array.
 */
using System;

namespace scheme {

    public class PrimitiveEnvVar : Primitive
    {
        public override string Name()
        {
            return "env-var";
        }

        public override string Info()
        {
            return "(" + Name() + " name): returns the value of an environment variable";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            string? val = Environment.GetEnvironmentVariable(new string(Value.AsString(arguments[0])));
            // GetEnvironmentVariable returns null for an unset variable, and that case yields #f.
            if (val != null)
                return val.ToCharArray();
            else
                return Value.F;
        }
    }

}
