/*
 * Sets one worksheet cell from a Scheme value and returns the value it was given. The stored type
 * is chosen by checking for a string, then a symbol, then an integer, then a real.
 */
using ClosedXML.Excel;

namespace scheme {
    // Worksheet set cell
    // (worksheet-set-cell ws row col value): sets the cell row+col  with value in the worksheet ws
    public class PrimitiveWorksheetSetCell : Primitive {
        public override string Name() {
            return "worksheet-set-cell";
        }
        public override string Info() {
            return "(" + Name() + " ws row col value): sets the cell row+col with value in the worksheet ws";
        }
        public override object Apply(SourcePos pos, object[] arguments) {
            CheckArgs(pos, arguments, 4, 4);
            IXLWorksheet ws = (IXLWorksheet) Value.AsNativeValue(arguments[0]).value;
            // Row and column are one-based coordinates, passed straight to ws.Cell.
            int row = (int) Value.AsInteger(arguments[1]);
            int col = (int) Value.AsInteger(arguments[2]);
            if (Value.IsString(arguments[3])) {
                ws.Cell(row,col).Value = new string(Value.AsString(arguments[3]));
            } else if (Value.IsSymbol(arguments[3])) {
                ws.Cell(row,col).Value = Value.AsSymbol(arguments[3]);
            } else if (Value.IsInteger(arguments[3])) {
                ws.Cell(row,col).Value = Value.AsInteger(arguments[3]);
            } else if (Value.IsReal(arguments[3])) {
                ws.Cell(row,col).Value = Value.AsReal(arguments[3]);
            } else {
                // Any other value is stored as the text of its ToString result.
                ws.Cell(row,col).Value = arguments[3].ToString();
            }
            // Returns the original argument, not the converted cell value.
            return arguments[3];
        }
    }
}
