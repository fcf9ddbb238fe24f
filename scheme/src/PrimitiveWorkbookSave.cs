/*
 * Implements workbook-save. It unwraps the workbook made by make-workbook, writes it to the given
 * file name with ClosedXML SaveAs, and returns an empty Values.
 */
using ClosedXML.Excel;

namespace scheme {
    public class PrimitiveWorkbookSave : Primitive
    {
        public override string Name()
        {
            return "workbook-save";
        }

        public override string Info()
        {
            return "(" + Name() + " wb filename): saves the workbook wb in the file filename";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            // The cast requires the native value to hold an IXLWorkbook.
            IXLWorkbook wb = (IXLWorkbook)Value.AsNativeValue(arguments[0]).value;
            string s = new string(Value.AsString(arguments[1]));
            wb.SaveAs(s);
            return new Values();
        }
    }

}
