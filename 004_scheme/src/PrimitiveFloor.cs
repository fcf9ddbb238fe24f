namespace scheme {
    public class PrimitiveFloor : Primitive
    {
        public override string Name()
        {
            return "floor";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("floor: not written yet", Array.Empty<object>());
        }
    }
}
