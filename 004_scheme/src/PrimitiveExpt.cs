namespace scheme {
    public class PrimitiveExpt : Primitive
    {
        public override string Name()
        {
            return "expt";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("expt: not written yet", Array.Empty<object>());
        }
    }
}
