namespace scheme {
    public class PrimitiveLambdaP : Primitive
    {
        public override string Name()
        {
            return "lambda?";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("lambda?: not written yet", Array.Empty<object>());
        }
    }
}
