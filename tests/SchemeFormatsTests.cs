/*
 * Checks the file-format primitives by writing fixtures to unique temporary paths and driving them
 * from Scheme code. JSON objects are read one at a time and XML is walked node by node. ZIP output
 * is inspected with System.IO.Compression, and xlsx workbooks are reopened with ClosedXML to check
 * values and styles. Error cases assert only that the message names the failing primitive.
 */
using System.IO.Compression;
using ClosedXML.Excel;
using scheme;
using Xunit;

namespace tests {
    public class SchemeFormatsTests
    {
        static string Tmp(string name, string text = null)
        {
            // The GUID prefix keeps tests apart. Backslashes become slashes so the path can sit
            // inside a Scheme string literal without escape sequences.
            string p = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + name).Replace('\\', '/');
            if (text != null) File.WriteAllText(p, text);
            return p;
        }

        /// <summary>
        /// An interpreter can be passed in when the test has bound values into it beforehand.
        /// </summary>
        static string Run(string code, Scheme s = null) => Printer.Print((s ?? new Scheme()).EvalString(code, "t"), true);

        static string Error(string code) => Assert.ThrowsAny<SchemeError>(() => Run(code)).Message;

        [Fact]
        public void JsonReadsObjectsInOrderWithSchemeValues()
        {
            // The top level is an array of three objects, which json-next-object hands out one by
            // one before yielding #f.
            string p = Tmp(".json", "[{\"s\":\"a\",\"i\":3,\"r\":2.5,\"d\":4.0,\"t\":true,\"f\":false,\"l\":[1,[2,\"x\"]],\"o\":{\"k\":\"v\"}},{\"s\":\"b\"},{\"s\":\"c\"}]");
            // The expected values in order: a string, an integer, a real, and 4.0 kept as a real.
            // Then come the booleans and nested arrays as lists. A nested object is read through a
            // second json-attribute, and a missing key gives #f. Last come the s of the next two
            // objects and #f once the array is exhausted.
            Assert.Equal("(\"a\" 3 2.5 4.0 #t #f (1 (2 \"x\")) \"v\" #f \"b\" \"c\" #f)", Run($@"(define j (open-json-file ""{p}"")) (define o (json-next-object j))
                (define (a k) (json-attribute o k))
                (define r (list (a ""s"") (a ""i"") (a ""r"") (a ""d"") (a ""t"") (a ""f"") (a ""l"") (json-attribute (a ""o"") ""k"") (a ""no"")
                  (json-attribute (json-next-object j) ""s"") (json-attribute (json-next-object j) ""s"") (json-next-object j)))
                (close-json j) r"));
            Assert.Contains("open-json-file", Error($@"(open-json-file ""{p}.none"")"));
            // A file that is not JSON already fails at opening, not at the first read.
            Assert.Contains("open-json-file", Error($@"(open-json-file ""{Tmp(".json", "<a/>")}"")"));
        }

        [Fact]
        public void XmlWalksNodesAndElements()
        {
            // The reads yield faelle, the first fall with fallid 7, its text node with an empty
            // name, and its end element. The newlines and blanks between elements produce no node.
            // xml-read-to then jumps to the second fall. A further xml-read-to finds no fall and
            // gives #f, as does xml-read at the end.
            string p = Tmp(".xml", "<faelle>\n <fall fallid=\"7\">text</fall>\n <fall fallid=\"8\"><op/></fall></faelle>");
            Assert.Equal("((element \"faelle\" #f) (element \"fall\" \"7\") (text \"\" \"text\") (end-element \"fall\" #f) \"8\" #f #f)", Run($@"(define x (open-xml-file ""{p}""))
                (define (n) (xml-read x) (list (xml-node-type x) (xml-name x) (xml-attribute x ""fallid"")))
                (define r (list (n) (n) (begin (xml-read x) (list (xml-node-type x) (xml-name x) (xml-value x))) (n)
                  (begin (xml-read-to x ""fall"") (xml-attribute x ""fallid"")) (xml-read-to x ""fall"") (xml-read x)))
                (close-xml x) r"));
            Assert.Contains("open-xml-file", Error($@"(open-xml-file ""{p}.none"")"));
            // Malformed XML opens but fails at the first read.
            Assert.Contains("xml-read", Error($@"(xml-read (open-xml-file ""{Tmp(".xml", "not xml")}""))"));
        }

        [Fact]
        public void ZipHoldsTextAndBinaryEntries()
        {
            string p = Tmp(".zip");
            var s = new Scheme();
            // The bytes reach Scheme wrapped in NativeValue, the form zip-add-binary-entry takes.
            s.Bind("bytes", new NativeValue(new byte[] { 0, 1, 255 }));
            Run($@"(define z (open-output-zip-file ""{p}"")) (zip-add-text-entry z ""a.txt"" ""Grüezi"")
                (zip-add-binary-entry z ""b/c.bin"" bytes) (close-output-zip z)", s);
            using var zip = ZipFile.OpenRead(p);
            Assert.Equal(2, zip.Entries.Count);
            // Reads an entry's whole content. The text entry must round-trip its non-ASCII letter
            // as UTF-8.
            byte[] E(string n) { var m = new MemoryStream(); zip.GetEntry(n).Open().CopyTo(m); return m.ToArray(); }
            Assert.Equal("Grüezi", System.Text.Encoding.UTF8.GetString(E("a.txt")));
            Assert.Equal(new byte[] { 0, 1, 255 }, E("b/c.bin"));
        }

        [Fact]
        public void WorkbookSavesValuesAndStyles()
        {
            string p;
            // A leading <b> or <i> in a styled row sets bold or italic and is stripped from the
            // stored text; the plain string gets neither. Colors are accepted as named symbols or
            // #RRGGBB strings. The width "auto" fits column 1 to its long text, so it ends up
            // wider than column 2, while column 3 gets exactly 30.
            Run($@"(define wb (make-workbook)) (define ws (get-worksheet wb ""S""))
                (worksheet-add-row-styled ws 1 1 (list ""<b>Fall"" ""<i>Gruppe"" ""plain""))
                (worksheet-add-row ws 2 1 (list ""a long text for the width"" 7 2.5))
                (worksheet-set-cell ws 3 3 'sym)
                (worksheet-set-cell-color ws 2 1 'lightgreen) (worksheet-set-cell-color ws 2 2 ""#FF0000"")
                (worksheet-set-cell-fontcolor ws 2 3 'darkred) (worksheet-set-cell-fontsize ws 2 3 16)
                (worksheet-set-column-width ws 1 ""auto"") (worksheet-set-column-width ws 3 30)
                (workbook-save wb ""{p = Tmp(".xlsx")}"")");
            var ws = new XLWorkbook(p).Worksheet("S");
            IXLCell C(int r, int c) => ws.Cell(r, c);
            IXLFont F(int c) => C(1, c).Style.Font;
            Assert.Equal(("Fall", true, false, "Gruppe", false, true, false), (C(1, 1).GetString(), F(1).Bold, F(1).Italic, C(1, 2).GetString(), F(2).Bold, F(2).Italic, F(3).Bold));
            // Numbers keep their numeric type in cells, and a symbol is stored as its name.
            Assert.Equal((7.0, 2.5, "sym"), (C(2, 2).GetDouble(), C(2, 3).GetDouble(), C(3, 3).GetString()));
            Assert.Equal((XLColor.LightGreen.Color, XLColor.Red.Color, XLColor.DarkRed.Color, 16.0, 30.0), (C(2, 1).Style.Fill.BackgroundColor.Color,
                C(2, 2).Style.Fill.BackgroundColor.Color, C(2, 3).Style.Font.FontColor.Color, C(2, 3).Style.Font.FontSize, ws.Column(3).Width));
            Assert.True(ws.Column(1).Width > ws.Column(2).Width);
        }
    }
}
