namespace scheme {
    public class PrimitiveMemv : Primitive
    {
        public override string Name()
        {
            return "memv";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("memv: not written yet", Array.Empty<object>());
        }
    }
}
