namespace scheme {
    public class PrimitiveLength : Primitive
    {
        public override string Name()
        {
            return "length";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("length: not written yet", Array.Empty<object>());
        }
    }
}
