namespace scheme {
    public class PrimitiveBaseName : Primitive
    {
        public override string Name()
        {
            return "base-name";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("base-name: not written yet", Array.Empty<object>());
        }
    }
}
