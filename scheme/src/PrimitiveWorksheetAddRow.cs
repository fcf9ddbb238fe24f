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
            IXLWorksheet ws =
                (IXLWorksheet)Value.AsNativeValue(arguments[0]).value;
            // row and col are ClosedXML cell coordinates, which start at 1.
            int row = (int)Value.AsInteger(arguments[1]);
            int col = (int)Value.AsInteger(arguments[2]);
            Pair lst = Value.AsPair(arguments[3]);
            int count = 0;
            while ((object)lst != (object)Value.NIL) {
              object obj = lst.car;
              // Strings and symbols become text, integers and reals stay numeric, anything else is
              // written as its ToString text.
              if (Value.IsString(obj)) {
                string s = new string(Value.AsString(obj));
                ws.Cell(row, col).Value = s;
              }
	      else if (Value.IsSymbol(obj)) {
                string s = Value.AsSymbol(obj);
                ws.Cell(row, col).Value = s;
              }
	      else if (Value.IsInteger(obj)) {
                long val = Value.AsInteger(obj);
                ws.Cell(row, col).Value = val;
              }
	      else if (Value.IsReal(obj)) {
                double val = Value.AsReal(obj);
                ws.Cell(row, col).Value = val;
              }
              else {
                ws.Cell(row, col).Value = obj.ToString();
              }
              lst = Value.AsPair(lst.cdr);
              // Only col advances, so the values fill one row left to right.
              ++col;
              ++count;
            }
            // Returns the number of cells written, e.g. three values from col 2 fill columns 2 to
            // 4 and return 3.
            return (long)count;
        }
    }

}
