/*
 * Starts the built command-line program through dotnet as a child process, feeds it stdin, and
 * collects its exit code, stdout, stderr and the folder it ran in, so each test can also read the
 * files it wrote. The licence is supplied by pointing XDG_CONFIG_HOME at a temporary
 * application-data folder. The shared Licensed folder is built once, and tests needing no licence
 * or another one build their own. The checks cover grouping, licence refusal, input analysis,
 * checking and conversion, testcase replay, service mode and output options.
 */
using System.Diagnostics;
using System.IO.Compression;
using ClosedXML.Excel;
using torviren;
using Xunit;

namespace tests;

// Runs build/bin/torvirencli.dll as its users do, in a new folder, on tests/data/cli.
public class CliTests
{
    /// <summary>
    /// Root is the folder holding Torviren.sln, and Data is the input folder most runs are given.
    /// </summary>
    static readonly string Root = FindRoot(), Data = Path.Combine(Root, "tests", "data", "cli");
    /// <summary>
    /// Semicolon-separated header of the result CSV; RunGrouper expects extra columns after it for
    /// --extended, while Service expects it as is.
    /// </summary>
    const string Head = "fallid;burnr;torviren;torviren_raw;lgs;quer;mfzs;mfzo;slst;lactrl;lactrlcodes;errorcode;notes";

    static string FindRoot()
    {
        // Climbs one parent folder at a time from the test binary's folder until the solution file
        // is found.
        var d = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(d, "Torviren.sln"))) d = Path.GetDirectoryName(d);
        return d;
    }

    // An application-data folder whose torviren/license.txt holds the licence, none for null.
    static string AppData(GrouperLicense lic)
    {
        // Each call makes a new temp folder, so one test's licence state cannot reach another.
        var d = Directory.CreateTempSubdirectory("appdata").FullName;
        if (lic != null)
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(d, "torviren")).FullName, "license.txt"), lic.ToString());
        return d;
    }

    static readonly string Licensed = AppData(new GrouperLicense("Test", 2030, GrouperLicenseType.Interne_Lizenz, GrouperLicenseModule.Grouper_Akutsomatik));

    static (int code, string o, string e, string dir) Run(string input, params string[] args) => RunWith(Licensed, input, args);

    static (int code, string o, string e, string dir) RunWith(string appData, string input, params string[] args)
    {
        var dir = Directory.CreateTempSubdirectory("cli").FullName;
        var info = new ProcessStartInfo("dotnet") { WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
        // The licence lookup reads from this folder, as the error expected in License names
        // <appData>/torviren.
        info.Environment["XDG_CONFIG_HOME"] = appData;
        info.ArgumentList.Add(Path.Combine(Root, "build", "bin", "torvirencli.dll"));
        foreach (var a in args) info.ArgumentList.Add(a);
        using var p = Process.Start(info);
        // Input is written and stdin closed before any output is read, so service mode sees the
        // end of its input and the process can exit.
        p.StandardInput.Write(input);
        p.StandardInput.Close();
        // stderr drains asynchronously while stdout is read to the end, so neither pipe can fill
        // up and stall the child.
        var e = p.StandardError.ReadToEndAsync();
        // Carriage returns are stripped so that expectations written with \n hold on every
        // platform.
        var o = p.StandardOutput.ReadToEnd().Replace("\r", "");
        p.WaitForExit();
        return (p.ExitCode, o, e.Result, dir);
    }

    /// <summary>
    /// Joins with \n and adds a final one, matching files once \r is removed: Lines("a", "b") is
    /// "a\nb\n".
    /// </summary>
    static string Lines(params string[] l) => string.Join("\n", l) + "\n";

    [Fact]
    public void RunGrouper()
    {
        // --extended adds the points, year_shift_delta, defversion and slversion columns, and with
        // no output folder given, results land in the working folder.
        var r = Run("", "--release", "A_2025", "--extended", Data);
        Assert.Equal(0, r.code);
        // Only the start and the end of the progress log are pinned, so lines in between may
        // change freely.
        Assert.Contains("#file data cases.csv\n#import neu 3\n", r.o);
        Assert.EndsWith("#file augment cases.aug.csv\n#import admin 1\n#import beh 1\n#sl internal\n#write 4\n#done 4 1\n", r.o);
        Assert.Equal(Lines(Head + ";points;year_shift_delta;defversion;slversion",
            "1;10001;URO1;URO1.1;URO1.1,URO1;;URO1.1;URO1.1;1;2;URO1.1;;LA parent URO1;7601000000001:URO1.1:1.0,7601000000002:URO1.1:0.5;0;A_2025;A_2025_1_ZH",
            "2;10002;HER1;HER1;HER1;GER;HER1;;2;2;HER1,GER;;;;0;A_2025;A_2025_1_ZH",
            "3;10001;;;;;;;3;0;;e9;;;0;A_2025;A_2025_1_ZH",
            "4;10001;HER1;HER1;HER1;;HER1;;1;1;;;;;0;A_2025;A_2025_1_ZH"),
            File.ReadAllText(Path.Combine(r.dir, "torviren-results.csv")).Replace("\r", ""));
    }

    [Fact]
    public void License()
    {
        var none = AppData(null);
        // Without a licence file the run exits 1, yet the output folder still receives
        // log-general.txt and nothing else.
        var r = RunWith(none, "", "--release", "A_2025", "--output-dir", "out", Data);
        Assert.Equal(1, r.code);
        Assert.StartsWith("Error: check-license: no license file license*.txt in " + Path.Combine(none, "torviren") + "\n", r.e);
        Assert.Equal(new[] { "log-general.txt" }, Directory.GetFiles(Path.Combine(r.dir, "out")).Select(Path.GetFileName));
        // A licence for the Psychiatrie module alone is refused for release A_2025, even when only
        // checking input.
        r = RunWith(AppData(new GrouperLicense("T", 2030, GrouperLicenseType.Interne_Lizenz, GrouperLicenseModule.Grouper_Psychiatrie)), "", "--check-input", "--release", "A_2025", Data);
        Assert.Equal(1, r.code);
        Assert.StartsWith("Error: check-license: License not valid for Akutsomatik\n", r.e);
        // Analysis needs no licence at all.
        Assert.Equal(0, RunWith(none, "", "--analyze-input", Data).code);
    }

    [Fact]
    public void AnalyzeCheckConvert()
    {
        Assert.Equal(Lines("data cases.csv 3 2", "augment cases.aug.csv 2", "convert more.xml", "total 3 2"), Run("", "--analyze-input", Data).o);
        var r = Run("", "--check-input", "--release", "A_2025", Data);
        Assert.Equal(1, r.code);
        // Checking alone still exits 1 when a case carries an error code, here case 3 with e9.
        Assert.EndsWith("#sl internal\n3 e9\ntotal 4 1\n", r.o);
        Assert.Equal(0, Run("", "--check-input", "--release", "A_2025", Path.Combine(Data, "more.xml")).code);
        // Conversion writes more.csv into --output-dir as one line per value, each starting with
        // the case's fallid.
        r = Run("", "--convert-files", "--output-dir", "out", Data);
        Assert.Equal("converted more.xml more.csv 1\n", r.o);
        Assert.Equal(Lines("4;burnr;10001", "4;wohnkanton;ZH", "4;austritt;20251120", "4;diagnose;I21.0,,", "4;behandlung;36.1,,20251119,", "4;op;7601000000003,1,1"),
            File.ReadAllText(Path.Combine(r.dir, "out", "more.csv")).Replace("\r", ""));
    }

    [Fact]
    public void Testcase()
    {
        // --with-log puts the LA decisions into the testcase as ; comment lines, and the file is
        // named after fallid and release.
        var r = Run("", "--create-testcase-for", "1", "--release", "A_2025", "--with-log", Data);
        var tc = Path.Combine(r.dir, "testcase_1_A_2025.scm");
        Assert.Contains("; LA URO1 yes at 20250310", File.ReadAllText(tc));
        r = Run("", "--testcase", tc);
        Assert.Equal((0, "#sl internal\nok\n"), (r.code, r.o));
        // After the expected torviren value is edited to BP, the replay exits 1 and names the
        // field, the expected value and the actual one.
        File.WriteAllText(tc, File.ReadAllText(tc).Replace("(torviren \"URO1\")", "(torviren \"BP\")"));
        r = Run("", "--testcase", tc);
        Assert.Equal((1, "#sl internal\ndiff torviren expected BP got URO1\n"), (r.code, r.o));
    }

    [Fact]
    public void Service()
    {
        var c = File.ReadAllLines(Path.Combine(Data, "cases.csv"));
        var r = Run(Lines(c[1..10]) + "\n\n" + Lines(c[10..]), "--service", "--release", "A_2025");
        Assert.Equal(Lines(Head, "1;10001;URO1;URO1.1;URO1.1,URO1;;URO1.1;URO1.1;1;2;URO1.1;;LA parent URO1",
            "2;10002;BP;BP;;GER;;;2;2;GER;;", "3;10001;;;;;;;1;0;;e9;"), r.o);
    }

    [Fact]
    public void Options()
    {
        // One run combines xlsx output, the extended GAF workbook, split files per burnr and
        // kuerzel, --filter-sl and a zip archive.
        var r = Run("", "--release", "A_2025", "--fmt", "xlsx", "--gaf", "erweitert", "--split", "burnr+kuerzel", "--filter-sl", "--archive", Data);
        var ws = new XLWorkbook(Path.Combine(r.dir, "torviren-results_10001_USZ.xlsx")).Worksheet(1);
        // Row 3 holding case 4 is also the last used row, so this split file has a header and two
        // cases.
        Assert.Equal(("4", 3), (ws.Cell(3, 1).GetString(), ws.LastRowUsed().RowNumber()));
        var gaf = new XLWorkbook(Path.Combine(r.dir, "torviren-gaf.xlsx"));
        Assert.Equal("GAF USZ KSW", string.Join(" ", gaf.Worksheets.Select(w => w.Name)));
        Assert.Equal(("HER1", 2.0), (gaf.Worksheet(1).Cell(2, 1).GetString(), gaf.Worksheet(1).Cell(2, 2).GetDouble()));
        Assert.Equal(3, ZipFile.OpenRead(Path.Combine(r.dir, "torviren-A_2025.zip")).Entries.Count);
        r = Run("", "--release", "A_2025", "--split", "kanton+wohnkanton", "--no-sl", Path.Combine(Data, "cases.csv"));
        // [17..^4] cuts the "torviren-results_" prefix and the ".csv" extension, leaving the split
        // keys; ordinal order puts "ZH_ZH" first because capitals sort before lower case.
        Assert.Equal("ZH_ZH none_ZH none_none", string.Join(" ", Directory.GetFiles(r.dir).Select(f => Path.GetFileName(f)[17..^4]).Order(StringComparer.Ordinal)));
        var sl = Directory.CreateTempSubdirectory("sl").FullName;
        // The folder holds a copy renamed to sub-version 2 plus an unnumbered file, and the run
        // must report the numbered one.
        File.Copy(Path.Combine(Root, "data", "defs", "A_2025_1_ZH-sl.scm"), Path.Combine(sl, "A_2025_2_ZH-sl.scm"));
        File.WriteAllText(Path.Combine(sl, "A_2025_ZH-sl.scm"), "(\"10001,8091,Zuerich,0,ZH,2025,BP\")");
        Assert.Contains("#sl file A_2025_2_ZH-sl.scm\n", Run("", "--check-input", "--release", "A_2025", "--sldir", sl, Data).o);
        // Each bad option must exit 1 and show its message both on stderr and in
        // out/log-general.txt. The --release A_2025 appended later does not hide the invalid
        // A_2099.
        foreach (var (a, msg) in new[] { ("--split name+foo", "unknown split field \"foo\""), ("--fmt pdf", "bad value for \"--fmt\" \"pdf\""),
            ("--release A_2099", "invalid release A_2099"), ("--bogus", "unknown option") })
        {
            // The option text is split on spaces and followed by the fixed output folder, release
            // and data folder.
            r = Run("", [.. (a + " --output-dir out --release A_2025").Split(' '), Data]);
            Assert.Equal(1, r.code);
            Assert.Contains(msg, r.e);
            Assert.Contains(msg, File.ReadAllText(Path.Combine(r.dir, "out", "log-general.txt")));
        }
    }
}
