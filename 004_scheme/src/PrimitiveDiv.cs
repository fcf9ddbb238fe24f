namespace scheme {
    public class PrimitiveDiv : Primitive
    {
        public override string Name()
        {
            return "/";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("/: not written yet", Array.Empty<object>());
        }
    }
}
