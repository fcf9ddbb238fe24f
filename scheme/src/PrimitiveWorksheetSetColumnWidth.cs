/*
 * Sets the width of one worksheet column, either to a given integer or, when passed the string
 * "auto", by fitting it to the cell contents.
 */
using ClosedXML.Excel;
using System;

namespace scheme {
    public class PrimitiveWorksheetSetColumnWidth : Primitive {
        public override string Name() {
            return "worksheet-set-column-width";
        }
        public override string Info() {
            return "(" + Name() + " ws col width): sets the width of column col, \"auto\" fits it to the contents";
        }
        public override object Apply(SourcePos pos, object[] arguments) {
            CheckArgs(pos, arguments, 3, 3);
            IXLWorksheet ws = (IXLWorksheet) Value.AsNativeValue(arguments[0]).value;
            int col = (int) Value.AsInteger(arguments[1]);
            if (Value.IsString(arguments[2])) {
                string width = new string(Value.AsString(arguments[2]));
                // Any string other than "auto" is ignored, and the column is left unchanged.
                if (width.Equals("auto")) {
                    // Columns(col, col) selects a range holding just that one column.
                    ws.Columns(col, col).AdjustToContents();
                }
            } else {
                int width = (int) Value.AsInteger(arguments[2]);
                ws.Columns(col, col).Width = width;
            }
            return new Values();
        }
    }
}
