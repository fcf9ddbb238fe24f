namespace scheme {
    public class PrimitiveSpecialFolderApplicationData : Primitive
    {
        public override string Name()
        {
            return "special-folder-application-data";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("special-folder-application-data: not written yet", Array.Empty<object>());
        }
    }
}
