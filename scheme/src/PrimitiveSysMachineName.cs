/*
 * Implements sys-machine-name. It takes no arguments and returns Environment.MachineName as a new
 * char-array Scheme string.
 */
namespace scheme {
    public class PrimitiveSysMachineName : Primitive
    {
        public override string Name()
        {
            return "sys-machine-name";
        }

        public override string Info()
        {
            return "(" + Name() + "): the name of this computer";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 0);
            return Environment.MachineName.ToCharArray();
        }
    }
}
