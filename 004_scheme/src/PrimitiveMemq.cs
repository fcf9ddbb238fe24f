namespace scheme {
    public class PrimitiveMemq : Primitive
    {
        public override string Name()
        {
            return "memq";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("memq: not written yet", Array.Empty<object>());
        }
    }
}
