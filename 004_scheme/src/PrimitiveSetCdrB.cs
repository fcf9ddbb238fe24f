namespace scheme {
    public class PrimitiveSetCdrB : Primitive
    {
        public override string Name()
        {
            return "set-cdr!";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("set-cdr!: not written yet", Array.Empty<object>());
        }
    }
}
