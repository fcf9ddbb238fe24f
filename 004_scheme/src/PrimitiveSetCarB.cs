namespace scheme {
    public class PrimitiveSetCarB : Primitive
    {
        public override string Name()
        {
            return "set-car!";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("set-car!: not written yet", Array.Empty<object>());
        }
    }
}
