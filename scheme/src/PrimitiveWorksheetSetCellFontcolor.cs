/*
 * Implements a Scheme primitive that sets the font colour of one worksheet cell, following the
 * fill-colour primitive step for step. The worksheet, row and column are unwrapped first. The
 * fourth argument is then matched against a name list as a symbol or a string, and strings that
 * match no name are parsed as HTML hex colours. Colour arguments of any other kind raise a
 * SchemeError, and a successful call returns an empty Values.
 */
using ClosedXML.Excel;
using System;

namespace scheme {
    // worksheet-set-cell-fontcolor
    // (worksheet-set-cell-fontcolor ws row col color): sets the font color of the worksheet cell at row+col
    public class PrimitiveWorksheetSetCellFontcolor : Primitive {
        /// <summary>
        /// Info reuses this name when it builds the usage text.
        /// </summary>
        public override string Name() {
            return "worksheet-set-cell-fontcolor";
        }
        public override string Info() {
            return "(" + Name() + " ws row col color): sets the font color of the worksheet cell at row+col";
        }
        /// <summary>
        /// Sets the font colour from a fixed name list or, for strings only, an HTML hex code. This
        /// list has dark variants where the fill-colour list has light ones.
        /// </summary>
        public override object Apply(SourcePos pos, object[] arguments) {
            CheckArgs(pos, arguments, 4, 4);
            // If the native value is not a worksheet, this cast fails with an
            // InvalidCastException, not a SchemeError.
            IXLWorksheet ws = (IXLWorksheet) Value.AsNativeValue(arguments[0]).value;
            // Rows and columns are 1-based in ClosedXML, so row 2, col 3 is cell C2.
            int row = (int) Value.AsInteger(arguments[1]);
            int col = (int) Value.AsInteger(arguments[2]);
            // An unlisted symbol leaves the font colour unchanged and raises no error.
            if (Value.IsSymbol(arguments[3])) {
                string symbol = Value.AsSymbol(arguments[3]);
                if (symbol.Equals("blue")) {
                    // Only Style.Font.FontColor is set, so the cell's fill and its other font
                    // settings stay as they were.
                    ws.Cell(row,col).Style.Font.FontColor = XLColor.Blue;
                } else if (symbol.Equals("red")) {
                    ws.Cell(row,col).Style.Font.FontColor = XLColor.Red;
                } else if (symbol.Equals("green")) {
                    ws.Cell(row,col).Style.Font.FontColor = XLColor.Green;
                } else if (symbol.Equals("darkgreen")) {
                    ws.Cell(row,col).Style.Font.FontColor = XLColor.DarkGreen;
                } else if (symbol.Equals("darkblue")) {
                    ws.Cell(row,col).Style.Font.FontColor = XLColor.DarkBlue;
                } else if (symbol.Equals("darkred")) {
                    ws.Cell(row,col).Style.Font.FontColor = XLColor.DarkRed;
                } else if (symbol.Equals("gray")) {
                    ws.Cell(row,col).Style.Font.FontColor = XLColor.Gray;
                } else if (symbol.Equals("darkgray")) {
                    ws.Cell(row,col).Style.Font.FontColor = XLColor.DarkGray;
                } 
            } else if (Value.IsString(arguments[3])) {
                // The returned characters are turned into a .NET string for the comparisons below.
                string str = new string(Value.AsString(arguments[3]));
                // Names win over hex parsing; string matching is case-sensitive.
                if (str.Equals("blue")) {
                    ws.Cell(row,col).Style.Font.FontColor = XLColor.Blue;
                } else if (str.Equals("red")) {
                    ws.Cell(row,col).Style.Font.FontColor = XLColor.Red;
                } else if (str.Equals("green")) {
                    ws.Cell(row,col).Style.Font.FontColor = XLColor.Green;
                } else if (str.Equals("darkgreen")) {
                    ws.Cell(row,col).Style.Font.FontColor = XLColor.DarkGreen;
                } else if (str.Equals("darkblue")) {
                    ws.Cell(row,col).Style.Font.FontColor = XLColor.DarkBlue;
                } else if (str.Equals("darkred")) {
                    ws.Cell(row,col).Style.Font.FontColor = XLColor.DarkRed;
                } else if (str.Equals("gray")) {
                    ws.Cell(row,col).Style.Font.FontColor = XLColor.Gray;
                } else if (str.Equals("darkgray")) {
                    ws.Cell(row,col).Style.Font.FontColor = XLColor.DarkGray;
                } else if (str.StartsWith("#")) {
                    // A code such as "#336699" is handed to XLColor.FromHtml unchanged.
                    ws.Cell(row,col).Style.Font.FontColor = XLColor.FromHtml(str);
                } else {
                    // A bare code such as "336699" gets a '#' prepended first; "Red" with a
                    // capital letter also lands here, since it matches no name.
                    ws.Cell(row,col).Style.Font.FontColor = XLColor.FromHtml("#" + str);
                }
            } else {
                // Numbers and any other colour that is neither a symbol nor a string end here.
                throw new SchemeError("worksheet-set-cell-fontcolor: cannot set color", Array.Empty<object>());
            }
            return new Values();
        }
    }
}
