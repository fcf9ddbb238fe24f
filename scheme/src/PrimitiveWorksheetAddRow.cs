/*
 * Implements worksheet-add-row. It writes each element of a list into consecutive cells of one
 * worksheet row, moves right one column per element, and returns how many cells it wrote.
 */
using ClosedXML.Excel;

namespace scheme {
    public class PrimitiveWorksheetAddRow : Primitive
    {
      public override string Name()
        {
            return "worksheet-add-row";
        }

        public override string Info()
        {
            return "(" + Name() + " ws row col lst): adds the lst values as a row starting at row+col in the worksheet ws";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 4, 4);
            IXLWorksheet ws = (IXLWorksheet)Value.AsNativeValue(arguments[0]).value;
            int row = (int)Value.AsInteger(arguments[1]);
            int col = (int)Value.AsInteger(arguments[2]);
            Pair lst = Value.AsPair(arguments[3]);
            int count = 0;
            // Strings and symbols become text, integers and reals become numbers, and anything
            // else is written as its ToString text. ClosedXML counts rows and columns from 1.
            while (lst != Value.NIL) {
              object obj = lst.car;
              if (Value.IsString(obj)) {
                ws.Cell(row, col).Value = new string(Value.AsString(obj));
              }
	      else if (Value.IsSymbol(obj)) {
                ws.Cell(row, col).Value = Value.AsSymbol(obj);
              }
	      else if (Value.IsInteger(obj)) {
                ws.Cell(row, col).Value = Value.AsInteger(obj);
              }
	      else if (Value.IsReal(obj)) {
                ws.Cell(row, col).Value = Value.AsReal(obj);
              }
              else {
                ws.Cell(row, col).Value = obj.ToString();
              }
              lst = Value.AsPair(lst.cdr);
              // For example, with row 2, col 3 and a three-element list, cells C2, D2 and E2 are
              // filled and 3 is returned.
              ++col;
              ++count;
            }
            return (long)count;
        }
    }

}
