/*
 * Implements get-worksheet. It unwraps a workbook from a NativeValue and returns the new sheet
 * wrapped the same way. Both branches call AddWorksheet, so each call adds a sheet rather than
 * fetching an existing one.
 */
using ClosedXML.Excel;

namespace scheme {
    public class PrimitiveGetWorksheet : Primitive
    {
        public override string Name()
        {
            return "get-worksheet";
        }

        public override string Info()
        {
            return "(" + Name() + " wb name): creates and returns a worksheet for a workbook";
        }

        public override object Apply(SourcePos pos, object[] arguments)
        {
            CheckArgs(pos, arguments, 2, 2);
            IXLWorkbook wb = (IXLWorkbook)Value.AsNativeValue(arguments[0]).value;
            if (Value.IsString(arguments[1])) {
              string s = new string(Value.AsString(arguments[1]));
              return new NativeValue(wb.AddWorksheet(s));
            }
            else {
              // Any name that is not a string falls back to its ToString text.
              string s = arguments[1].ToString();
              return new NativeValue(wb.AddWorksheet(s));
            }
        }
    }

}
