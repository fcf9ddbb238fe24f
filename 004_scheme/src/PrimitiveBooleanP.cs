namespace scheme {
    public class PrimitiveBooleanP : Primitive
    {
        public override string Name()
        {
            return "boolean?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("boolean?: not written yet", Array.Empty<object>());
        }
    }
}
