/*
 * Implements sys-os-version. It takes no arguments and returns the runtime's OS description, such
 * as the platform name with its version numbers, as a Scheme string.
 */
namespace scheme {
    public class PrimitiveSysOSVersion : Primitive
    {
        public override string Name()
        {
            return "sys-os-version";
        }

        public override string Info()
        {
            return "(" + Name() + "): the name and version of the operating system";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 0);
            return Environment.OSVersion.VersionString.ToCharArray();
        }
    }
}
