namespace scheme {
    public class PrimitiveJsonNextObject : Primitive
    {
        public override string Name()
        {
            return "json-next-object";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("json-next-object: not written yet", Array.Empty<object>());
        }
    }
}
