/*
 * Implements a Scheme primitive that fills one worksheet cell with a background colour. Apply
 * unwraps the worksheet from a native value and the row and column from integers. It then picks an
 * XLColor either from a short list of names, given as a symbol or a string, or, for strings only,
 * by parsing an HTML hex code. Any other kind of colour argument raises a SchemeError, and a
 * successful call returns an empty Values.
 */
using ClosedXML.Excel;
using System;

namespace scheme {
    // worksheet-set-cell-color
    // (worksheet-set-cell-color ws row col color): sets the background color of the worksheet cell at row+col
    public class PrimitiveWorksheetSetCellColor : Primitive {
        /// <summary>
        /// This is the name the primitive is registered under, and Info builds its help text from
        /// it so the two stay in step.
        /// </summary>
        public override string Name() {
            return "worksheet-set-cell-color";
        }
        public override string Info() {
            return "(" + Name() + " ws row col color): sets the background color of the worksheet cell at row+col";
        }
        /// <summary>
        /// Sets the fill colour from a fixed name list or, for strings only, an HTML hex code;
        /// returns no values.
        /// </summary>
        public override object Apply(SourcePos pos, object[] arguments) {
            CheckArgs(pos, arguments, 4, 4);
            // The first argument must wrap an IXLWorksheet; any other native object fails this
            // cast with an InvalidCastException rather than a SchemeError.
            IXLWorksheet ws = (IXLWorksheet) Value.AsNativeValue(arguments[0]).value;
            // ClosedXML counts rows and columns from 1, so row 1, col 1 is cell A1.
            int row = (int) Value.AsInteger(arguments[1]);
            int col = (int) Value.AsInteger(arguments[2]);
            // Symbols only match the names below, case-sensitively; any other symbol leaves the
            // fill unchanged and raises no error.
            if (Value.IsSymbol(arguments[3])) {
                string symbol = Value.AsSymbol(arguments[3]);
                if (symbol.Equals("blue")) {
                    // Each branch looks the cell up again with ws.Cell and changes only that one
                    // cell's fill.
                    ws.Cell(row,col).Style.Fill.BackgroundColor = XLColor.Blue;
                } else if (symbol.Equals("red")) {
                    ws.Cell(row,col).Style.Fill.BackgroundColor = XLColor.Red;
                } else if (symbol.Equals("green")) {
                    ws.Cell(row,col).Style.Fill.BackgroundColor = XLColor.Green;
                } else if (symbol.Equals("lightgreen")) {
                    ws.Cell(row,col).Style.Fill.BackgroundColor = XLColor.LightGreen;
                } else if (symbol.Equals("lightblue")) {
                    ws.Cell(row,col).Style.Fill.BackgroundColor = XLColor.LightBlue;
                } else if (symbol.Equals("lightred")) {
                    // "lightred" has no XLColor of its own and maps to Tomato instead.
                    ws.Cell(row,col).Style.Fill.BackgroundColor = XLColor.Tomato;
                } else if (symbol.Equals("gray")) {
                    ws.Cell(row,col).Style.Fill.BackgroundColor = XLColor.Gray;
                } else if (symbol.Equals("lightgray")) {
                    ws.Cell(row,col).Style.Fill.BackgroundColor = XLColor.LightGray;
                }
            } else if (Value.IsString(arguments[3])) {
                // The string's characters are copied into a .NET string so that Equals and
                // StartsWith can be used below.
                string str = new string(Value.AsString(arguments[3]));
                // Names are checked before hex parsing, so "red" is always the named colour.
                if (str.Equals("blue")) {
                    ws.Cell(row,col).Style.Fill.BackgroundColor = XLColor.Blue;
                } else if (str.Equals("red")) {
                    ws.Cell(row,col).Style.Fill.BackgroundColor = XLColor.Red;
                } else if (str.Equals("green")) {
                    ws.Cell(row,col).Style.Fill.BackgroundColor = XLColor.Green;
                } else if (str.Equals("lightgreen")) {
                    ws.Cell(row,col).Style.Fill.BackgroundColor = XLColor.LightGreen;
                } else if (str.Equals("lightblue")) {
                    ws.Cell(row,col).Style.Fill.BackgroundColor = XLColor.LightBlue;
                } else if (str.Equals("lightred")) {
                    ws.Cell(row,col).Style.Fill.BackgroundColor = XLColor.Tomato;
                } else if (str.Equals("gray")) {
                    ws.Cell(row,col).Style.Fill.BackgroundColor = XLColor.Gray;
                } else if (str.Equals("lightgray")) {
                    ws.Cell(row,col).Style.Fill.BackgroundColor = XLColor.LightGray;
                } else if (str.StartsWith("#")) {
                    // A value with a leading '#', such as "#FF8800", is passed to XLColor.FromHtml
                    // as is.
                    ws.Cell(row,col).Style.Fill.BackgroundColor = XLColor.FromHtml(str);
                } else {
                    // Without a '#' one is prefixed, so "FF8800" becomes "#FF8800"; a string that
                    // is neither a listed name nor hex is left to XLColor.FromHtml to handle.
                    ws.Cell(row,col).Style.Fill.BackgroundColor = XLColor.FromHtml("#" + str);
                }
            } else {
                // Numbers, lists or any other colour that is neither a symbol nor a string end
                // here, and the error carries no source position.
                throw new SchemeError("worksheet-set-cell-color: cannot set color", Array.Empty<object>());
            }
            return new Values();
        }
    }
}
