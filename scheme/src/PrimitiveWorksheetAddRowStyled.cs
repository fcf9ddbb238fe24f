/*
 * Writes the elements of a Scheme list into consecutive cells of one worksheet row, starting at
 * the given row and column and moving one column right per element, and returns how many cells it
 * wrote. A string may carry a leading three-character marker that sets one font style on its cell.
 */
using System;
using ClosedXML.Excel;

namespace scheme {
    // Worksheet add row styled
    // (worksheet-add-row-styled ws row col lst): adds the lst values as a row starting at row+col in the worksheet ws
    public class PrimitiveWorksheetAddRowStyled : Primitive {
        public override string Name() {
            return "worksheet-add-row-styled";
        }
        public override string Info() {
            return "(" + Name() + " ws row col lst): adds the lst values as a row starting at row+col in the worksheet ws";
        }
        public override object Apply(SourcePos pos, object[] arguments) {
            CheckArgs(pos, arguments, 4, 4);
            IXLWorksheet ws = (IXLWorksheet) Value.AsNativeValue(arguments[0]).value;
            int row = (int) Value.AsInteger(arguments[1]);
            int col = (int) Value.AsInteger(arguments[2]);
            Pair lst = Value.AsPair(arguments[3]);
            int count = 0;
            // Walks the list until it reaches Value.NIL, so an empty list writes nothing and
            // returns 0.
            while (lst != Value.NIL) {
                object o = lst.car;
                if (Value.IsString(o)) {
                    string str = new string(Value.AsString(o));
                    // Only one leading marker is recognized and removed, so "<b><i>x" is written
                    // bold with the text "<i>x". A string without a marker only sets the value and
                    // leaves any existing cell style as it is.
                    if (str.StartsWith("<b>")) {
                        // Drops the three marker characters, so "<b>Total" is written as "Total".
                        str = str.Substring(3);
                        ws.Cell(row,col).Value = str;
                        ws.Cell(row,col).Style.Font.Bold = true;
                    } else if (str.StartsWith("<i>")) {
                        str = str.Substring(3);
                        ws.Cell(row,col).Value = str;
                        ws.Cell(row,col).Style.Font.Italic = true;
                    } else if (str.StartsWith("<u>")) {
                        str = str.Substring(3);
                        ws.Cell(row,col).Value = str;
                        ws.Cell(row,col).Style.Font.Underline = XLFontUnderlineValues.Single;
                    } else if (str.StartsWith("<s>")) {
                        str = str.Substring(3);
                        ws.Cell(row,col).Value = str;
                        ws.Cell(row,col).Style.Font.Strikethrough = true;
                    } else {
                        ws.Cell(row,col).Value = str;
                    }
                } else if (Value.IsSymbol(o)) {
                    ws.Cell(row,col).Value = Value.AsSymbol(o);
                } else if (Value.IsInteger(o)) {
                    ws.Cell(row,col).Value = Value.AsInteger(o);
                } else if (Value.IsReal(o)) {
                    ws.Cell(row,col).Value = Value.AsReal(o);
                } else {
                    ws.Cell(row,col).Value = o.ToString();
                }
                lst = Value.AsPair(lst.cdr);
                col++;
                count++;
            }
            // A three-element list starting at column 2 fills columns 2, 3 and 4 and returns 3.
            return (long) count;
        }
    }
}
