/*
 * Implements xor-key. It combines a byte sequence with a key repeated along its length, and
 * returns the result as a byte-array native value.
 */
namespace scheme {
    public class PrimitiveXorKey : Primitive
    {
        public override string Name()
        {
            return "xor-key";
        }

        public override string Info()
        {
            return "(" + Name() + " bytes key): the bytes XORed with the repeated key (strings give their UTF-8 bytes)";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            // Io.Bytes turns both arguments into byte arrays. The data array is cloned, so the
            // caller's bytes are not changed in place.
            byte[] data = (byte[])Io.Bytes(arguments[0]).Clone(), key = Io.Bytes(arguments[1]);
            if (key.Length == 0)
                throw new SchemeError("empty key", Array.Empty<object>());
            for (int i = 0; i < data.Length; ++i)
                data[i] ^= key[i % key.Length];
            return new NativeValue(data);
        }
    }
}
