/*
 * Implements sys-user-name. It takes no arguments and returns Environment.UserName, the account
 * running the process, as a new char-array string.
 */
namespace scheme {
    public class PrimitiveSysUserName : Primitive
    {
        public override string Name()
        {
            return "sys-user-name";
        }

        public override string Info()
        {
            return "(" + Name() + "): the name of the user running the program";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 0);
            return Environment.UserName.ToCharArray();
        }
    }
}
