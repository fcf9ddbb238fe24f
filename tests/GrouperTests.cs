/*
 * Drives the grouping library in process. G builds a Grouper licensed for all three modules, sets
 * the definitions folder, by default uses the same folder for spitallisten, and then sets a
 * release. F builds a case from compact strings, and S flattens a Result into one pipe-joined line
 * so that one assertion checks many fields. The tests cover grouping in three releases,
 * spitalliste status and LA control, error codes, settings, inline spitallisten, testcases and
 * logs, definition lookup in folders and zips, licence refusal, and Result helpers.
 */
using System.IO.Compression;
using System.Text;
using scheme;
using torviren;
using Xunit;

namespace tests;

public class GrouperTests
{
    static readonly string Defs = FindDefs();
    /// <summary>
    /// Licensing all three modules lets G switch between A_, P_ and R_ releases.
    /// </summary>
    static readonly GrouperLicenseModule[] All = { GrouperLicenseModule.Grouper_Akutsomatik, GrouperLicenseModule.Grouper_Psychiatrie, GrouperLicenseModule.Grouper_Rehabilitation };

    static string FindDefs()
    {
        var d = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(d.FullName, "Torviren.sln"))) d = d.Parent;
        return Path.Combine(d.FullName, "data", "defs");
    }

    static Grouper G(string release = "A_2025", bool sl = true)
    {
        // Folders are set before the release, which is the step where the licence is checked, as
        // Licence shows.
        var g = Grouper.Create(new GrouperLicense("Test", 2030, GrouperLicenseType.Interne_Lizenz, All), Configurator.Create());
        g.SetDefdir(Defs);
        // With sl false there is no spitalliste folder, and SpitallisteAndLaControl expects slst 0
        // and lactrl 0 then.
        if (sl) g.SetSldir(Defs);
        g.SetRelease(release);
        return g;
    }

    // Codes: a diagnose, or "b CODE GLN/FUNKTION..." for a behandlung with its operators.
    static Falldaten F(string burnr, string wk, string austritt, params string[] codes)
    {
        // fallid is fixed at "7", which WriteTestcase puts into the file name tc_7_A_2025.scm.
        var f = new Falldaten { fallid = "7", burnr = burnr, wohnkanton = wk, austritt = austritt };
        foreach (var c in codes)
        {
            // For example, "b 60.51 G1/1 G2/2" becomes behandlung 60.51 with operator G1 in
            // funktion 1 and G2 in funktion 2; any other string is one diagnose code.
            var p = c.Split(' ');
            if (p[0] != "b") f.diagnosen.Add(new FalldatenDiagnose { code = c });
            else f.behandlungen.Add(new FalldatenBehandlung { code = p[1], operateure = p.Skip(2).Select(o => new FalldatenOperateur { gln = o.Split('/')[0], funktion = o.Split('/')[1] }).ToList() });
        }
        return f;
    }

    /// <summary>
    /// An empty sequence joins to "", which leaves an empty field in S.
    /// </summary>
    static string J(IEnumerable<object> l) => string.Join(",", l);

    // torviren|raw|lgs|quer|slst|lactrl|lactrlcodes|errorcode|notes
    static string S(Result r) =>
        $"{r.torviren}|{r.torviren_raw}|{J(r.lgs)}|{J(r.quer)}|{r.slst}|{r.lactrl}|{J(r.lactrlcodes)}|{r.GetErrorCode()}|{r.notes}";

    [Fact]
    public void Grouping()
    {
        var g = G();
        var r = g.Group(F("10001", "ZH", "20250310", "N20.0"));
        Assert.Equal("URO1|URO1|URO1||1|1||0|", S(r));
        Assert.Equal(("A_2025", "A_2025_1_ZH", 0), (r.defversion, J(r.spitallisten), r.yearShiftDelta));
        // Here the raw group becomes URO1.1 while torviren stays URO1 with lactrl 2 and a note.
        // GetMFZOString lists G1 at factor 1.0 before G2 at 0.5, then the bare group.
        r = g.Group(F("10001", "ZH", "20250310", "Z74.1", "b 60.51 G2/2 G1/1 G3/3"));
        Assert.Equal("URO1|URO1.1|URO1.1|GER|1|2|URO1.1|0|LA parent URO1", S(r));
        Assert.Equal(("URO1.1", "URO1.1"), (J(r.mfzs), J(r.mfzo)));
        Assert.Equal("[[URO1.1*1.0]G1,[URO1.1*0.5]G2,[URO1.1]]", r.GetMFZOString());
        // A code with no group falls to BP; adding Z74.1 to N20.0 keeps lgs URO1 but yields BP
        // with quer GER.
        Assert.Equal("BP|BP|||1|1||0|", S(g.Group(F("10001", "ZH", "20250310", "A00"))));
        Assert.Equal("BP|BP|URO1|GER|1|1||0|", S(g.Group(F("10001", "ZH", "20250310", "Z74.1", "N20.0"))));
        Assert.Equal("PSY1|PSY1|PSY1||0|0||0|", S(G("P_2025").Group(F("10001", "ZH", "20250310", "F32.1"))));
        Assert.Equal("RNEU|RNEU|RNEU||0|0||0|", S(G("R_2025").Group(F("10001", "ZH", "20250310", "I63.0"))));
    }

    [Fact]
    public void SpitallisteAndLaControl()
    {
        var g = G();
        // The same case gets lactrl 2 with a March exit and 1 with an August one, so LA control
        // depends on austritt.
        Assert.Equal("HER1|HER1|HER1||1|2|HER1|0|", S(g.Group(F("10001", "ZH", "20250310", "I21.0"))));
        Assert.Equal("HER1|HER1|HER1||1|1||0|", S(g.Group(F("10001", "ZH", "20250810", "I21.0"))));
        Assert.Equal("URO1.1|URO1.1|URO1.1,URO1||2|2|URO1|0|", S(g.Group(F("10002", "ZH", "20250310", "N20.0", "b 60.51"))));
        // A burnr on no list gets slst 3 and lactrl 0.
        Assert.Equal("URO1|URO1|URO1||3|0||0|", S(g.Group(F("99999", "ZH", "20250310", "N20.0"))));
        Assert.Equal("URO1|URO1|URO1||0|0||0|", S(G(sl: false).Group(F("10001", "ZH", "20250310", "N20.0"))));
    }

    [Fact]
    public void ErrorCodes()
    {
        var g = G();
        // No codes at all give empty groups and e9. An empty austritt adds e8, yet GetErrorCode
        // still reports e9 out of the two.
        Assert.Equal("||||1|0||e9|", S(g.Group(F("10001", "ZH", "20250310"))));
        var r = g.Group(F("10001", "ZH", ""));
        Assert.Equal(("e9", "e8,e9"), (r.GetErrorCode(), J(r.errorcode.Select(e => e.GetCode()).Order())));
        // Month 13 is rejected with e8, and a 2024 exit under release A_2025 gives the warning w1.
        Assert.Equal("e8", g.Group(F("10001", "ZH", "20251340", "N20.0")).GetErrorCode());
        Assert.Equal("w1", g.Group(F("10001", "ZH", "20240310", "N20.0")).GetErrorCode());
    }

    [Fact]
    public void Settings()
    {
        var g = G();
        var f = F("10001", "ZH", "20250310", "Z74.1", "b 60.51");
        // Each setting stays on the Grouper until it is reset, so each step undoes its change
        // before the next.
        g.SetSimpleLc(true);
        Assert.Equal("URO1|URO1.1|URO1.1|GER|1|1||0|LA parent URO1", S(g.Group(f)));
        g.SetSimpleLc(false);
        // The override replaces wohnkanton, moves slst to 3 and is recorded in notes.
        g.SetKantonOverride("AG");
        Assert.Equal("URO1.1|URO1.1|URO1.1|GER|3|0||0|wohnkanton AG", S(g.Group(f)));
        g.SetKantonOverride(null);
        // With the override cleared, an empty wohnkanton still gets slst 1.
        Assert.Equal(1, g.Group(F("10001", "", "20250310", "N20.0")).slst);
        f = F("10001", "ZH", "20240810", "I21.0");
        Assert.Equal("HER1|HER1|HER1||1|2|HER1|w1|", S(g.Group(f)));
        // Year shift turns the w1 of a 2024 exit into a shift of one year, shown in yearShiftDelta
        // and notes. With an override as well, the notes are joined by "; ".
        g.SetYearShift(true);
        var r = g.Group(f);
        Assert.Equal(("HER1|HER1|HER1||1|1||0|year shift 1", 1), (S(r), r.yearShiftDelta));
        g.SetKantonOverride("ZH");
        Assert.Equal("year shift 1; wohnkanton ZH", g.Group(f).notes);
    }

    [Fact]
    public void InlineSpitallisten()
    {
        var g = G();
        var f = F("10003", "ZH", "20250310", "I21.0");
        // Burnr 10003 is on no list in the folder, so it reads slst 3 until it is added inline.
        Assert.Equal(3, g.Group(f).slst);
        g.AddSpitalliste("A_2025", "10003", "8000", "Zuerich", false, "ZH", "BP", "HER1");
        Assert.Equal("HER1|HER1|HER1||1|1||0|", S(g.Group(f)));
        // After this call a March exit gets lactrl 2 and a July exit gets 1, matching the start of
        // HER1's date range.
        g.AddSpitalliste("A_2025", "10003", "8000", "Zuerich", false, "ZH", new List<LA> {
            new("BP", 2025), new("URO1", 2024), new("HER1", new DateOnly(2025, 7, 1), DateOnly.MaxValue) });
        Assert.Equal("HER1|HER1|HER1||1|2|HER1|0|", S(g.Group(f)));
        f.austritt = "20250701";
        Assert.Equal(1, g.Group(f).lactrl);
        Assert.Equal(2, g.Group(F("10003", "ZH", "20250701", "N20.0")).lactrl);
        g.AddSpitalliste("A_2025", "10002", "8400", "Winterthur", true, "ZH", "URO1");
        Assert.Equal("URO1|URO1|URO1||2|1||0|", S(g.Group(F("10002", "ZH", "20250310", "N20.0"))));
        // Clearing makes 10003 unlisted again (slst 3).
        g.ClearSpitallisten();
        Assert.Equal(3, g.Group(f).slst);
        Assert.Equal(2, g.Group(F("10002", "ZH", "20250310", "N20.0")).lactrl);
        // SetConfig installs ready-made definition and spitalliste objects, and the result names
        // the list as SL9.
        g.SetConfig(Bereich.Akutsomatik, TorvirenDefinition.Load(Path.Combine(Defs, "A_2025_1-def.scm")),
            Spitalliste.FromScm("(\"10003,8000,Zuerich,0,ZH,2025,BP,HER1\")", "SL9", 2025));
        var r = g.Group(f);
        Assert.Equal(("HER1|HER1|HER1||1|1||0|", "SL9"), (S(r), J(r.spitallisten)));
    }

    [Fact]
    public void TestcaseAndLog()
    {
        var g = G();
        var f = F("10001", "ZH", "20250310", "N20.0", "b 60.51 G1/1");
        g.Group(f);
        string log = string.Join("\n", g.GetDetailsLog());
        Assert.Contains("behandlung 60.51 -> (URO1.1)", log);
        Assert.Contains("LA URO1.1 no", log);
        Assert.Contains("torviren URO1", log);
        string tc = g.GetTestcase(f);
        Assert.Contains("(release \"A_2025\")", tc);
        // The plain testcase carries no "; LA" comment lines, while GetTestcaseWithLog adds them.
        Assert.DoesNotContain("; LA", tc);
        var s = new Scheme();
        s.Bind("tc", tc.ToCharArray());
        // Reads the testcase back as Scheme data. The first three forms are skipped, then the cadr
        // of the fourth and the torviren entry of the fifth are kept. A sixth read hits end of
        // file, so the text holds exactly five forms.
        var back = s.EvalString("(let ((p (open-input-string tc))) (read p) (read p) (read p) (list (cadr (read p)) (assq 'torviren (cadr (read p))) (read p)))", "t");
        Assert.Equal("((\"burnr\" \"10001\") (torviren \"URO1\") #<eof>)", Printer.Print(back, true));
        Assert.Contains("; LA URO1.1 no", g.GetTestcaseWithLog(f, null));
        var dir = Directory.CreateTempSubdirectory().FullName;
        // {fallid} and {release} are filled from the case and the release, giving tc_7_A_2025.scm.
        g.WriteTestcase(f, Path.Combine(dir, "tc_{fallid}_{release}.scm"));
        // The written file equals GetTestcase, so it carries no log lines.
        Assert.Equal(tc, File.ReadAllText(Path.Combine(dir, "tc_7_A_2025.scm")));
    }

    [Fact]
    public void ConfiguratorLookup()
    {
        var dir = Directory.CreateTempSubdirectory().FullName;
        // Builds a minimal definition holding only def-version and one lg, so the chosen file can
        // be recognised by its lg text.
        string Def(string lg) => "(def-version A_2025)\n(lg \"" + lg + "\")";
        File.WriteAllText(Path.Combine(dir, "A_2025_2-def.scm"), Def("OLD"));
        // The gzip .dat with sub-version 10 must win over the plain .scm with 2. The higher number
        // wins across formats, and 10 ranks above 2 as a number, not as text.
        using (var gz = new GZipStream(File.Create(Path.Combine(dir, "A_2025_10-def.dat")), CompressionLevel.Fastest))
            gz.Write(Encoding.UTF8.GetBytes(Def("NEW")));
        // The spitalliste numbered 9 is expected over the unnumbered one.
        File.WriteAllText(Path.Combine(dir, "A_2025_9_BE-sl.scm"), "(\"1,,,0,BE,2025,NEW\")");
        File.WriteAllText(Path.Combine(dir, "A_2025_BE-sl.scm"), "(\"1,,,0,BE,2025,OLD\")");
        var c = Configurator.Create();
        c.WithDefinitionsDir(dir);
        Assert.Contains("NEW", c.FindDefinition(Bereich.Akutsomatik, 2025, "").scmSource);
        var zip = Path.Combine(Directory.CreateTempSubdirectory().FullName, "defs.zip");
        // The same files zipped must serve as both definitions and spitalliste source.
        ZipFile.CreateFromDirectory(dir, zip);
        var g = Grouper.Create(new GrouperLicense("T", 2025, GrouperLicenseType.Entwicklerlizenz, All), Configurator.Create());
        g.SetDefdir(zip);
        g.SetSldir(zip);
        g.SetRelease("A_2025");
        var r = g.Group(F("1", "BE", "20250310", "N20.0"));
        Assert.Equal(("NEW|NEW|||1|1||0|", "A_2025_9_BE"), (S(r), J(r.spitallisten)));
        // The zip holds no A_2024 definition, and SetRelease throws InvalidOperationException for
        // it.
        Assert.Throws<InvalidOperationException>(() => g.SetRelease("A_2024"));
    }

    [Fact]
    public void Licence()
    {
        // Creates, sets the folder and sets the release, then compares only the message of
        // whatever exception is thrown.
        void Refuses(string msg, GrouperLicense lic) =>
            Assert.Equal(msg, Assert.ThrowsAny<Exception>(() => { var g = Grouper.Create(lic, Configurator.Create()); g.SetDefdir(Defs); g.SetRelease("A_2025"); }).Message);
        // A licence read from text that ends in a line it cannot parse is refused.
        Refuses("License not valid for grouper 1", new GrouperLicense(new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes("x\n2030 Interne_Lizenz\n2025-01-01 00:00:00\nbad\n")))));
        // A developer licence whose timestamp lies four months back is refused.
        Refuses("License not valid for grouper 1", new GrouperLicense("T", 2030, GrouperLicenseType.Entwicklerlizenz, DateTime.Now.AddMonths(-4), All));
        Refuses("License not valid for Akutsomatik", new GrouperLicense("T", 2030, GrouperLicenseType.Interne_Lizenz, GrouperLicenseModule.Grouper_Psychiatrie));
        // A licence year of 2024 is below the definition year 2025.
        Refuses("License not valid for definition year 2025", new GrouperLicense("T", 2024, GrouperLicenseType.Interne_Lizenz, All));
        // GetTempFileName creates an empty file; Create accepts it, and the refusal comes only at
        // SetRelease and Group.
        var file = Path.GetTempFileName();
        var g = Grouper.Create(file);
        g.SetDefdir(Defs);
        Assert.Equal("License not valid for grouper 1", Assert.ThrowsAny<Exception>(() => g.SetRelease("A_2025")).Message);
        Assert.Equal("License not valid for grouper 1", Assert.ThrowsAny<Exception>(() => g.Group(new Falldaten())).Message);
    }

    [Fact]
    public void ResultAndLaRules()
    {
        var r = new Result("1", 0);
        Assert.Equal(("BP", "HER1|0107-3112"), (new LA("BP").GetShortString(),
            new LA("HER1", new DateOnly(2025, 7, 1), new DateOnly(2025, 12, 31)).GetShortString()));
        // After adding 1.0 and then 0.5, AddPoints leaves G1 at 1.0, while SumPoints adds G2's two
        // 0.5 values to 1.0.
        r.mfzo.Add("X"); r.AddPoints("G1", "X", 1.0); r.AddPoints("G1", "X", 0.5); r.SumPoints("G2", "X", 0.5); r.SumPoints("G2", "X", 0.5);
        Assert.Equal("[[X*1.0]G1,[X*1.0]G2,[X]]", r.GetMFZOString());
    }
}
