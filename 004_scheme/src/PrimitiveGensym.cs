namespace scheme {
    public class PrimitiveGensym : Primitive
    {
        public override string Name()
        {
            return "gensym";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("gensym: not written yet", Array.Empty<object>());
        }
    }
}
