/*
 * A WPF window that lets the user pick a Bereich, a release and a licence, then runs the
 * torvirencli tool beside the executable to scan, convert and group the files in a chosen data
 * folder. Release choices come from definition files in the defs folder, and the licence file is
 * kept in a per-user folder that LoadLicense reads. Every tool call goes through Run, which feeds
 * each output line to a parser and keeps the first error line in err. Analyze reads summary lines,
 * while Progress reads the #-tagged lines of a grouping run. The fields folder, proc, cancelled
 * and done carry state between the handlers and Run, and grouping needs a data folder chosen
 * first.
 */
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using Microsoft.Win32;
using gui.Resources;

namespace gui;

public partial class MainWindow : Window
{
    /// <summary>
    /// Defs is the defs folder one level above the executable's directory; LicDir is a torviren
    /// folder under the user's roaming application data.
    /// </summary>
    static readonly string Bin = AppContext.BaseDirectory, Defs = Path.GetFullPath(Path.Combine(Bin, "..", "defs")),
        LicDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "torviren");
    /// <summary>
    /// Group 1 is the Bereich letter, 2 the four-digit year, 3 the definition number, 4 the
    /// optional suffix with its underscore and 5 the suffix alone.
    /// </summary>
    static readonly Regex DefName = new(@"^([APR])_(\d{4})_(\d+)(_(.+))?-def\.scm$");
    /// <summary>
    /// The split combo box shows labels built from this array in this order, and OnGroup maps the
    /// selected index back into it, so the two stay aligned.
    /// </summary>
    static readonly string[] Splits = { "none", "burnr", "burnr+plz", "kanton", "kanton+burnr", "kanton+burnr+plz",
        "kanton+plz", "kanton+kuerzel", "kanton+name", "plz", "kuerzel", "name", "wohnkanton", "burnr+wohnkanton",
        "name+wohnkanton", "kuerzel+wohnkanton" };
    /// <summary>
    /// Null when no licence file exists or its file failed to load.
    /// </summary>
    GrouperLicense lic;
    /// <summary>
    /// folder stays null until a data folder is chosen. err holds the first error line of the last
    /// Run, or its exception message.
    /// </summary>
    string folder, err = "";
    /// <summary>
    /// Only matches whose letter belongs to the current Bereich.
    /// </summary>
    List<Match> defs = new();
    string[] slFiles = Array.Empty<string>();
    Process proc;
    /// <summary>
    /// Both are reset for each grouping run. OnCancel sets cancelled, and a #done line sets done,
    /// so a nonzero exit after #done is not shown as an error.
    /// </summary>
    bool cancelled, done;

    public MainWindow()
    {
        InitializeComponent();
        // kanton+burnr shows SplitKantonBurnr.
        split.ItemsSource = Splits.Select(v => Strings.Get("Split"
            + string.Concat(v.Split('+').Select(f => char.ToUpper(f[0]) + f[1..])))).ToList();
        split.SelectedIndex = 0;
        status.Text = Strings.StatusReady;
        FillReleases();
        ShowSl();
        LoadLicense();
        // The missing-licence message waits until the window has loaded, not during construction.
        Loaded += (_, _) => { if (lic == null) Msg(Strings.MsgNoLicense); };
    }

    // Its number is that of its licence module too.
    Bereich Bereich => bReha.IsChecked == true ? Bereich.Rehabilitation
        : bPsy.IsChecked == true ? Bereich.Psychiatrie : Bereich.Akutsomatik;

    // A_2025_3_X-def.scm is release A_2025_X, A_2025_3-def.scm is A_2025.
    static string ReleaseId(Match m) => m.Groups[1].Value + "_" + m.Groups[2].Value + m.Groups[4].Value;

    void FillReleases()
    {
        // The enum value indexes "ARP", so the enum order must match that string.
        string b = "ARP"[(int)Bereich].ToString();
        // A missing Defs folder gives an empty list; file names that don't fit DefName or carry
        // another letter are dropped.
        defs = (Directory.Exists(Defs) ? Directory.GetFiles(Defs, "*-def.scm") : Array.Empty<string>())
            .Select(f => DefName.Match(Path.GetFileName(f))).Where(m => m.Success && m.Groups[1].Value == b).ToList();
        // Distinct, because several definition numbers share one release id; the descending order
        // puts later years first.
        release.ItemsSource = defs.Select(ReleaseId).Distinct().OrderByDescending(s => s).ToList();
        release.SelectedIndex = defs.Count > 0 ? 0 : -1;
    }

    void OnBereich(object sender, RoutedEventArgs e)
    {
        // Events raised before the window has loaded are ignored, since the constructor fills the
        // list itself.
        if (IsLoaded) FillReleases();
    }

    // The definition torvirencli takes for the release: its newest number.
    void OnRelease(object sender, RoutedEventArgs e) => defFile.Text = defs
        .Where(m => ReleaseId(m) == release.SelectedItem as string)
        .OrderByDescending(m => int.Parse(m.Groups[3].Value)).FirstOrDefault()?.Value ?? "";

    void LoadLicense()
    {
        // Only the first license*.txt is read; OnSelectLicense leaves just one behind.
        string f = Directory.Exists(LicDir) ? Directory.GetFiles(LicDir, "license*.txt").FirstOrDefault() : null;
        // Any exception from the licence constructor counts as having no licence.
        try { lic = f == null ? null : new GrouperLicense(f); }
        catch { lic = null; }
        licensee.Text = lic?.GetLicensee() ?? "";
    }

    // Why the licence forbids grouping the chosen release and Bereich, null when it allows it.
    string LicenseProblem()
    {
        if (lic == null)
            return Strings.MsgNoLicense;
        if (!lic.IsModuleValid((GrouperLicenseModule)(int)Bereich))
            return Strings.MsgLicenseInvalid;
        // As GrouperLicense.Check in torviren: up to licence version 10, 2021 counts as 10.
        if (release.SelectedItem is not string r)
            return null;
        // The year is the second part of the release id: A_2025_X gives 2025.
        int year = int.Parse(r.Split('_')[1]);
        // Example: a version 9 licence and release 2024 check 2024 - 2021 + 10 = 13, while a
        // version 11 licence checks 2024 itself.
        if (lic.IsValid(lic.GetVersion() <= 10 ? year - 2021 + 10 : year))
            return null;
        // A developer licence more than three months and a day past its creation reports expired;
        // every other failure reports invalid.
        return lic.GetLicenseType() == GrouperLicenseType.Entwicklerlizenz
            && DateTime.Now > lic.GetCreated().AddMonths(3).AddDays(1) ? Strings.MsgLicenseExpired : Strings.MsgLicenseInvalid;
    }

    void Msg(string text) => MessageBox.Show(this, text, Title);

    void OnSelectLicense(object sender, RoutedEventArgs e)
    {
        var d = new OpenFileDialog { Filter = Strings.DialogLicenseFilter + "|" + Strings.DialogAllFiles };
        if (d.ShowDialog(this) != true)
            return;
        try
        {
            // Copying to license.tmp first leaves the old licence in place if the copy fails. The
            // .tmp name does not match license*.txt, so the delete loop spares it.
            Directory.CreateDirectory(LicDir);
            string tmp = Path.Combine(LicDir, "license.tmp");
            File.Copy(d.FileName, tmp, true);
            foreach (string f in Directory.GetFiles(LicDir, "license*.txt"))
                File.Delete(f);
            File.Move(tmp, Path.Combine(LicDir, "license.txt"));
        }
        catch (Exception ex)
        {
            Msg(string.Format(Strings.MsgLicenseCopyFailed, ex.Message));
            return;
        }
        // Reloads and reports at once whether the new licence covers the current Bereich and
        // release.
        LoadLicense();
        if (LicenseProblem() is string problem)
            Msg(problem);
    }

    async void OnSelectData(object sender, RoutedEventArgs e)
    {
        var d = new OpenFolderDialog();
        if (d.ShowDialog(this) != true)
            return;
        // folder is set before Analyze, which passes it to the tool.
        folder = dataDir.Text = d.FolderName;
        await Analyze(true);
    }

    /// <summary>
    /// A field that isn't a number counts as 0.
    /// </summary>
    static long Num(string s) => long.TryParse(s, out long n) ? n : 0;

    async Task Analyze(bool ask)
    {
        status.Text = Strings.StatusScanFiles;
        // dc and dg total the cases and groupable cases of data files and n counts them; ac and a
        // do the same for augment files; tc and tg come from the total line.
        long dc = 0, dg = 0, ac = 0, tc = 0, tg = 0, n = 0, a = 0;
        var xml = new List<string>();
        int code = await Run(new[] { "--analyze-input", folder }, l =>
        {
            // Each output line is space-separated, with its kind first and its counts last.
            // Example: "data x.csv 120 100" adds 1 to n, 120 to dc and 100 to dg.
            string[] w = l.Split(' ');
            switch (w[0])
            {
                case "data": n++; dc += Num(w[^2]); dg += Num(w[^1]); break;
                case "augment": a++; ac += Num(w[^1]); break;
                // Substring(8) drops "convert " and keeps the file path.
                case "convert": xml.Add(l.Substring(8)); break;
                case "total": tc = Num(w[^2]); tg = Num(w[^1]); break;
            }
        });
        (dataCases.Text, dataGroupable.Text, augCases.Text, totalCases.Text, totalGroupable.Text) =
            ($"{dc} ({n})", $"{dg}", $"{ac} ({a})", $"{tc}", $"{tg}");
        // Set before the exit code is checked, so conversion stays possible even after a failed
        // scan.
        btnConvert.IsEnabled = xml.Count > 0;
        if (code != 0)
        {
            status.Text = err;
            return;
        }
        status.Text = n == 0 ? Strings.StatusNoDataFiles : $"{Strings.StatusBereit} – {Strings.WordTotal} {tc} "
            + $"{(tc == 1 ? Strings.WordCaseSingularIn : Strings.WordCasePluralIn)} {n} "
            + (n == 1 ? Strings.WordDataFileSingular : Strings.WordDataFilePlural)
            + (a == 0 ? "" : a == 1 ? " " + Strings.WordAndOneAugmentFile : $" {Strings.WordAnd} {a} {Strings.WordAndAugmentFiles}");
        // An XML file is converted once NAME.csv lies beside it.
        if (ask && xml.Any(x => !File.Exists(Path.Combine(folder, Path.GetFileNameWithoutExtension(x) + ".csv")))
            && MessageBox.Show(this, Strings.MsgFilesNeedConversion, Title, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            await Convert();
    }

    async void OnConvert(object sender, RoutedEventArgs e) => await Convert();

    async Task Convert()
    {
        status.Text = Strings.StatusConvertingFiles;
        // Output goes to the data folder itself, so each CSV lands beside its XML. A rescan with
        // ask false then updates the counts without asking again.
        if (await Run(new[] { "--convert-files", "--output-dir", folder, folder }, null) == 0)
            await Analyze(false);
        else
            status.Text = err;
    }

    void OnSlMode(object sender, RoutedEventArgs e)
    {
        if (IsLoaded) ShowSl();
    }

    void ShowSl()
    {
        // None is checked first, then files, and internal is the fallback.
        slDefs.Text = slNone.IsChecked == true ? Strings.SlModeNone
            : slFilesMode.IsChecked == true ? Strings.SlModeFiles : Strings.SlModeInternal;
        slList.Text = string.Join(", ", slFiles.Select(Path.GetFileName));
    }

    void OnSelectSl(object sender, RoutedEventArgs e)
    {
        var d = new OpenFileDialog { Multiselect = true, Filter = Strings.DialogAllFiles };
        if (d.ShowDialog(this) == true)
            SetSl(d.FileNames);
    }

    void OnResetSl(object sender, RoutedEventArgs e) => SetSl(Array.Empty<string>());

    void SetSl(string[] files)
    {
        // Choosing files switches to files mode; an empty list disables that mode and falls back
        // to internal.
        slFiles = files;
        slFilesMode.IsEnabled = files.Length > 0;
        (files.Length > 0 ? slFilesMode : slInternal).IsChecked = true;
        ShowSl();
    }

    async void OnGroup(object sender, RoutedEventArgs e)
    {
        // A missing release reports MsgCfgMissing before any licence check.
        string rel = release.SelectedItem as string, problem = rel == null ? Strings.MsgCfgMissing : LicenseProblem();
        if (folder == null || problem != null)
        {
            // Without a data folder, the status is just reset and no message appears.
            if (folder == null) status.Text = Strings.StatusReady;
            else Msg(problem);
            return;
        }
        // Math.Max maps an empty selection (-1) to "none". A Gaf choice that is neither standard
        // nor erweitert passes ohne.
        var a = new List<string> { "--release", rel, "--fmt", fmtXlsx.IsChecked == true ? "xlsx" : "csv",
            "--gaf", gafStandard.IsChecked == true ? "standard" : gafErweitert.IsChecked == true ? "erweitert" : "ohne",
            "--split", Splits[Math.Max(0, split.SelectedIndex)], "--output-dir", folder };
        if (slNone.IsChecked == true)
            a.Add("--no-sl");
        else if (slFilesMode.IsChecked == true)
            foreach (string dir in slFiles.Select(Path.GetDirectoryName).Distinct())
                a.AddRange(new[] { "--sldir", dir });
        // Only exactly two capital letters are passed, such as ZH; zh or Z is ignored.
        if (Regex.IsMatch(wohnkanton.Text, "^[A-Z]{2}$"))
            a.AddRange(new[] { "--wohnkanton", wohnkanton.Text });
        if (chkExtended.IsChecked == true)
            a.Add("--extended");
        if (chkFilterSl.IsChecked == true)
            a.Add("--filter-sl");
        // The data folder comes last, after all options.
        a.Add(folder);
        cancelled = done = false;
        errors.Text = string.Format(Strings.LblErrors, 0);
        status.Text = Strings.StatusGroupingStarted;
        var clock = Stopwatch.StartNew();
        btnCancel.IsEnabled = true;
        // Each output line goes to Progress with the time elapsed since the start, which #done
        // shows.
        int code = await Run(a, l => Progress(l.Split(' '), clock.Elapsed));
        // A cancel takes precedence; once #done has arrived, a nonzero exit code is not reported.
        if (cancelled)
            status.Text = Strings.StatusGroupingCancelled;
        else if (code != 0 && !done)
            status.Text = err;
    }

    void Progress(string[] w, TimeSpan time)
    {
        // Example: "#file augment a.csv" gives w1 "augment" and rest "a.csv".
        string w1 = w.Length > 1 ? w[1] : "", rest = string.Join(' ', w.Skip(2));
        // An unknown tag, or #import without a second word, leaves the status unchanged. #sl also
        // writes its text into slDefs.
        status.Text = w[0] switch
        {
            "#file" => string.Format(w1 == "augment" ? Strings.StatusAugmentFile : Strings.StatusDataFile, rest),
            // admin, neu, diag, beh, bew: StatusImportAdmin …
            "#import" when w1 != "" => string.Format(Strings.Get("StatusImport" + char.ToUpper(w1[0]) + w1[1..]), rest,
                Strings.WordCasesShort),
            "#sl" => slDefs.Text = w1 switch
            {
                "internal" => Strings.SlUsedInternal, "internal-missing" => Strings.SlUsedInternalMissing,
                "none" => Strings.SlUsedNone, _ => string.Format(Strings.SlUsedFile, rest)
            },
            "#write" => string.Format(Strings.StatusWriteFalldaten, w1, Strings.WordCasesShort),
            "#archive" => Strings.StatusArchiving,
            "#done" => $"{Strings.StatusGroupingFinished}: {w1} {(w1 == "1" ? Strings.WordCaseSingular : Strings.WordCasePlural)}, "
                + $"{Strings.WordTimeLabel}{Strings.WordTimeColon} {time:hh\\:mm\\:ss}",
            _ => status.Text
        };
        if (w[0] == "#done")
        {
            done = true;
            // The error count is everything after the second word of the #done line.
            errors.Text = string.Format(Strings.LblErrors, rest);
        }
    }

    void OnCancel(object sender, RoutedEventArgs e)
    {
        if (proc == null)
            return;
        cancelled = true;
        status.Text = Strings.StatusCancelling;
        // Kill(true) ends the whole process tree. Exceptions, such as for a process that has
        // already exited, are ignored.
        try { proc.Kill(true); }
        catch { }
    }

    // Runs torvirencli (beside this exe), hands each output line to onLine and keeps the first line of
    // its error output in err. Meanwhile only BtnCancel takes input.
    async Task<int> Run(IEnumerable<string> args, Action<string> onLine)
    {
        string cli = Path.Combine(Bin, "torvirencli");
        // On Windows the .exe runs directly; elsewhere dotnet runs the .dll, which is its first
        // argument.
        var psi = OperatingSystem.IsWindows() ? new ProcessStartInfo(cli + ".exe")
            : new ProcessStartInfo("dotnet") { ArgumentList = { cli + ".dll" } };
        foreach (string s in args)
            psi.ArgumentList.Add(s);
        psi.CreateNoWindow = psi.RedirectStandardOutput = psi.RedirectStandardError = true;
        // UTF-8 on both pipes keeps non-ASCII text in the tool's output intact.
        psi.StandardOutputEncoding = psi.StandardErrorEncoding = Encoding.UTF8;
        main.IsEnabled = false;
        err = "";
        try
        {
            using var p = Process.Start(psi);
            proc = p;
            // Standard error is read concurrently, so a full error pipe cannot stall the process
            // while standard output is read line by line.
            var errText = p.StandardError.ReadToEndAsync();
            string line;
            while ((line = await p.StandardOutput.ReadLineAsync()) != null)
                onLine?.Invoke(line);
            await p.WaitForExitAsync();
            // Empty when the tool wrote nothing to standard error.
            err = (await errText).Trim().Split('\n')[0].Trim();
            return p.ExitCode;
        }
        catch (Exception ex)
        {
            // A start failure returns -1 with the exception message as the error.
            err = ex.Message;
            return -1;
        }
        finally
        {
            // Runs on every path, so the window is always usable again and cancel is disabled.
            proc = null;
            main.IsEnabled = true;
            btnCancel.IsEnabled = false;
        }
    }
}
