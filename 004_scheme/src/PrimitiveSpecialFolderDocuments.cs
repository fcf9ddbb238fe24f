namespace scheme {
    public class PrimitiveSpecialFolderDocuments : Primitive
    {
        public override string Name()
        {
            return "special-folder-documents";
        }

        public override string Info()
        {
            return "(" + Name() + " ...): not written yet";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            throw new SchemeError("special-folder-documents: not written yet", Array.Empty<object>());
        }
    }
}
