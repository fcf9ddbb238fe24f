/*
 * Implements sys-platform, which names the host OS family as a Scheme string. It takes no
 * arguments.
 */
namespace scheme {
    public class PrimitiveSysPlatform : Primitive
    {
        public override string Name()
        {
            return "sys-platform";
        }

        public override string Info()
        {
            return "(" + Name() + "): \"windows\", \"macos\", \"linux\" or \"unix\"";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 0, 0);
            // The checks run in order: Windows, then macOS, then Linux. Any other OS, such as
            // FreeBSD, falls through to "unix".
            return (OperatingSystem.IsWindows() ? "windows" : OperatingSystem.IsMacOS() ? "macos" : OperatingSystem.IsLinux() ? "linux" : "unix").ToCharArray();
        }
    }
}
