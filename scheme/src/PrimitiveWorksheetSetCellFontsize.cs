/*
 * Sets the font size of a single worksheet cell from integer arguments and returns an empty Values
 * result.
 */
using ClosedXML.Excel;

namespace scheme {
    public class PrimitiveWorksheetSetCellFontsize : Primitive {
        public override string Name() {
            return "worksheet-set-cell-fontsize";
        }
        public override string Info() {
            return "(" + Name() + " ws row col fontsize): sets the font size of the specified cell of the worksheet";
        }
        public override object Apply(SourcePos pos, object[] arguments) {
            CheckArgs(pos, arguments, 4, 4);
            IXLWorksheet ws = (IXLWorksheet) Value.AsNativeValue(arguments[0]).value;
            int row = (int) Value.AsInteger(arguments[1]);
            int col = (int) Value.AsInteger(arguments[2]);
            // The size is converted to int before it is assigned, so the cell always gets a
            // whole-number font size.
            int fontSize = (int) Value.AsInteger(arguments[3]);
            ws.Cell(row,col).Style.Font.FontSize = fontSize;
            return new Values();
        }
    }
}
