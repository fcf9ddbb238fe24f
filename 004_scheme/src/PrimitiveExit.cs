namespace scheme {
    public class PrimitiveExit : Primitive
    {
        public override string Name()
        {
            return "exit";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("exit: not written yet", Array.Empty<object>());
        }
    }
}
