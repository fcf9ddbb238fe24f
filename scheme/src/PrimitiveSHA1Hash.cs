/*
 * Hashes a string or a byte value with SHA-1 and returns the 20-byte digest as a 40-character
 * lower-case hex Scheme string.
 */
using System.Security.Cryptography;

namespace scheme {
    public class PrimitiveSHA1Hash : Primitive
    {
        public override string Name()
        {
            return "sha1-hash";
        }

        public override string Info()
        {
            return "(" + Name() + " s): the SHA-1 hash of a string (its UTF-8 bytes) or of bytes, as lower-case hex";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 1, 1);
            return Convert.ToHexStringLower(SHA1.HashData(Io.Bytes(arguments[0]))).ToCharArray();
        }
    }
}
