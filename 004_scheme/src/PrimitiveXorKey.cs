namespace scheme {
    public class PrimitiveXorKey : Primitive
    {
        public override string Name()
        {
            return "xor-key";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("xor-key: not written yet", Array.Empty<object>());
        }
    }
}
