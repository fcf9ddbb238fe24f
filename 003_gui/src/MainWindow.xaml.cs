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
    private static readonly string Bin = AppContext.BaseDirectory;
    private static readonly string Defs = Path.GetFullPath(Path.Combine(Bin, "..", "defs"));
    private static readonly string LicDir = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "torviren");
    private static readonly Regex DefName = new(@"^([APR])_(\d{4})_(\d+)(?:_(.+))?-def\.scm$");
    private static readonly string[] Splits = { "none", "burnr", "burnr+plz", "kanton", "kanton+burnr",
        "kanton+burnr+plz", "kanton+plz", "kanton+kuerzel", "kanton+name", "plz", "kuerzel", "name",
        "wohnkanton", "burnr+wohnkanton", "name+wohnkanton", "kuerzel+wohnkanton" };

    private GrouperLicense lic;
    private string folder, err = "";
    private List<Match> defs = new();
    private readonly List<string> slFiles = new();
    private Process proc;
    private bool cancelled, done;

    public MainWindow()
    {
        InitializeComponent();
        split.ItemsSource = new[] { Strings.SplitNone, Strings.SplitBurnr, Strings.SplitBurnrPlz,
            Strings.SplitKanton, Strings.SplitKantonBurnr, Strings.SplitKantonBurnrPlz, Strings.SplitKantonPlz,
            Strings.SplitKantonKuerzel, Strings.SplitKantonName, Strings.SplitPlz, Strings.SplitKuerzel,
            Strings.SplitName, Strings.SplitWohnkanton, Strings.SplitBurnrWohnkanton,
            Strings.SplitNameWohnkanton, Strings.SplitKuerzelWohnkanton };
        split.SelectedIndex = 0;
        status.Text = Strings.StatusReady;
        FillReleases();
        ShowSl();
        LoadLicense();
        Loaded += (_, _) => { if (lic == null) Msg(Strings.MsgNoLicense); };
    }

    // Bereich and licence module share their numbers: Akutsomatik 0, Rehabilitation 1, Psychiatrie 2.
    private Bereich Bereich => bReha.IsChecked == true ? Bereich.Rehabilitation
        : bPsy.IsChecked == true ? Bereich.Psychiatrie : Bereich.Akutsomatik;

    private static string ReleaseId(Match m) =>
        m.Groups[1].Value + "_" + m.Groups[2].Value + (m.Groups[4].Success ? "_" + m.Groups[4].Value : "");

    private void FillReleases()
    {
        string b = "ARP"[(int)Bereich].ToString();
        defs = (Directory.Exists(Defs) ? Directory.GetFiles(Defs, "*-def.scm") : Array.Empty<string>())
            .Select(f => DefName.Match(Path.GetFileName(f))).Where(m => m.Success && m.Groups[1].Value == b).ToList();
        release.ItemsSource = defs.Select(ReleaseId).Distinct().OrderByDescending(s => s).ToList();
        release.SelectedIndex = defs.Count > 0 ? 0 : -1;
    }

    private void OnBereich(object sender, RoutedEventArgs e)
    {
        if (IsLoaded) FillReleases();
    }

    private void OnRelease(object sender, RoutedEventArgs e)
    {
        var rel = release.SelectedItem as string;
        defFile.Text = defs.Where(m => ReleaseId(m) == rel).OrderByDescending(m => int.Parse(m.Groups[3].Value))
            .Select(m => m.Value).FirstOrDefault() ?? "";
    }

    private void LoadLicense()
    {
        string f = Directory.Exists(LicDir) ? Directory.GetFiles(LicDir, "license*.txt").FirstOrDefault() : null;
        try { lic = f == null ? null : new GrouperLicense(f); }
        catch (Exception) { lic = null; }
        licensee.Text = lic?.GetLicensee() ?? "";
    }

    // The message that forbids grouping this year and Bereich, or null when the licence allows it.
    private string LicenseProblem(int year)
    {
        if (lic == null)
            return Strings.MsgNoLicense;
        if (!lic.IsModuleValid((GrouperLicenseModule)(int)Bereich))
            return Strings.MsgLicenseInvalid;
        // As GrouperLicense.Check in torviren: licences up to version 10 count years from 2021 as 10.
        if (!lic.IsValid(lic.GetVersion() <= 10 ? year - 2021 + 10 : year))
            return lic.GetLicenseType() == GrouperLicenseType.Entwicklerlizenz
                && DateTime.Now > lic.GetCreated().AddMonths(3).AddDays(1)
                ? Strings.MsgLicenseExpired : Strings.MsgLicenseInvalid;
        return null;
    }

    private static int Year(string release) => int.Parse(release.Split('_')[1]);

    private void Msg(string text) => MessageBox.Show(this, text, Title);

    private void OnSelectLicense(object sender, RoutedEventArgs e)
    {
        var d = new OpenFileDialog { Filter = Strings.DialogLicenseFilter + "|" + Strings.DialogAllFiles };
        if (d.ShowDialog(this) != true)
            return;
        try
        {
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
        LoadLicense();
        string problem = release.SelectedItem is string rel ? LicenseProblem(Year(rel))
            : lic == null ? Strings.MsgNoLicense : null;
        if (problem != null)
            Msg(problem);
    }

    private async void OnSelectData(object sender, RoutedEventArgs e)
    {
        var d = new OpenFolderDialog();
        if (d.ShowDialog(this) != true)
            return;
        folder = dataDir.Text = d.FolderName;
        await Analyze(true);
    }

    private static long Num(string s) => long.TryParse(s, out long n) ? n : 0;

    private async Task Analyze(bool ask)
    {
        status.Text = Strings.StatusScanFiles;
        long dc = 0, dg = 0, ac = 0, tc = 0, tg = 0;
        int n = 0, a = 0;
        var xml = new List<string>();
        int code = await Run(new[] { "--analyze-input", folder }, l =>
        {
            string[] w = l.Split(' ');
            switch (w[0])
            {
                case "data": n++; dc += Num(w[^2]); dg += Num(w[^1]); break;
                case "augment": a++; ac += Num(w[^1]); break;
                case "convert": xml.Add(l.Substring(8)); break;
                case "total": tc = Num(w[^2]); tg = Num(w[^1]); break;
            }
        });
        dataCases.Text = $"{dc} ({n})";
        dataGroupable.Text = dg.ToString();
        augCases.Text = $"{ac} ({a})";
        totalCases.Text = tc.ToString();
        totalGroupable.Text = tg.ToString();
        btnConvert.IsEnabled = xml.Count > 0;
        if (code != 0)
        {
            status.Text = err;
            return;
        }
        status.Text = n == 0 ? Strings.StatusNoDataFiles
            : $"{Strings.StatusBereit} – {Strings.WordTotal} {tc} {(tc == 1 ? Strings.WordCaseSingularIn : Strings.WordCasePluralIn)} "
            + $"{n} {(n == 1 ? Strings.WordDataFileSingular : Strings.WordDataFilePlural)}"
            + (a == 0 ? "" : a == 1 ? " " + Strings.WordAndOneAugmentFile : $" {Strings.WordAnd} {a} {Strings.WordAndAugmentFiles}");
        // An XML file counts as converted once NAME.csv lies beside it.
        if (ask && xml.Any(x => !File.Exists(Path.Combine(folder, Path.GetFileNameWithoutExtension(x) + ".csv")))
            && MessageBox.Show(this, Strings.MsgFilesNeedConversion, Title, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            await Convert();
    }

    private async void OnConvert(object sender, RoutedEventArgs e) => await Convert();

    private async Task Convert()
    {
        status.Text = Strings.StatusConvertingFiles;
        if (await Run(new[] { "--convert-files", "--output-dir", folder, folder }, null) != 0)
            status.Text = err;
        else
            await Analyze(false);
    }

    private void OnSlMode(object sender, RoutedEventArgs e)
    {
        if (IsLoaded) ShowSl();
    }

    private void ShowSl()
    {
        slDefs.Text = slNone.IsChecked == true ? Strings.SlModeNone
            : slFilesMode.IsChecked == true ? Strings.SlModeFiles : Strings.SlModeInternal;
        slList.Text = string.Join(", ", slFiles.Select(Path.GetFileName));
    }

    private void OnSelectSl(object sender, RoutedEventArgs e)
    {
        var d = new OpenFileDialog { Multiselect = true, Filter = Strings.DialogAllFiles };
        if (d.ShowDialog(this) != true)
            return;
        slFiles.Clear();
        slFiles.AddRange(d.FileNames);
        slFilesMode.IsEnabled = true;
        slFilesMode.IsChecked = true;
        ShowSl();
    }

    private void OnResetSl(object sender, RoutedEventArgs e)
    {
        slFiles.Clear();
        slFilesMode.IsEnabled = false;
        slInternal.IsChecked = true;
        ShowSl();
    }

    private async void OnGroup(object sender, RoutedEventArgs e)
    {
        if (proc != null)
            return;
        if (folder == null)
        {
            status.Text = Strings.StatusReady;
            return;
        }
        if (release.SelectedItem is not string rel)
        {
            Msg(Strings.MsgCfgMissing);
            return;
        }
        if (LicenseProblem(Year(rel)) is string problem)
        {
            Msg(problem);
            return;
        }
        var a = new List<string> { "--release", rel, "--fmt", fmtXlsx.IsChecked == true ? "xlsx" : "csv",
            "--gaf", gafStandard.IsChecked == true ? "standard" : gafErweitert.IsChecked == true ? "erweitert" : "ohne",
            "--split", Splits[Math.Max(0, split.SelectedIndex)], "--output-dir", folder };
        if (slNone.IsChecked == true)
            a.Add("--no-sl");
        else if (slFilesMode.IsChecked == true)
            foreach (string dir in slFiles.Select(Path.GetDirectoryName).Distinct())
                a.AddRange(new[] { "--sldir", dir });
        if (Regex.IsMatch(wohnkanton.Text, "^[A-Z]{2}$"))
            a.AddRange(new[] { "--wohnkanton", wohnkanton.Text });
        if (chkExtended.IsChecked == true)
            a.Add("--extended");
        if (chkFilterSl.IsChecked == true)
            a.Add("--filter-sl");
        a.Add(folder);
        cancelled = done = false;
        errors.Text = string.Format(Strings.LblErrors, 0);
        status.Text = Strings.StatusGroupingStarted;
        var clock = Stopwatch.StartNew();
        btnCancel.IsEnabled = true;
        int code = await Run(a, l => Progress(l, clock.Elapsed));
        if (cancelled)
            status.Text = Strings.StatusGroupingCancelled;
        else if (code != 0 && !done)
            status.Text = err;
    }

    private void Progress(string line, TimeSpan time)
    {
        string[] w = line.Split(' ');
        string W(int i) => i < w.Length ? w[i] : "";
        string rest = string.Join(' ', w.Skip(2));
        switch (w[0])
        {
            case "#file":
                status.Text = string.Format(W(1) == "augment" ? Strings.StatusAugmentFile : Strings.StatusDataFile, rest);
                break;
            case "#import":
                string text = W(1) switch
                {
                    "admin" => Strings.StatusImportAdmin, "neu" => Strings.StatusImportNeu,
                    "diag" => Strings.StatusImportDiag, "beh" => Strings.StatusImportBeh, _ => Strings.StatusImportBew
                };
                status.Text = string.Format(text, rest, Strings.WordCasesShort);
                break;
            case "#sl":
                status.Text = slDefs.Text = W(1) switch
                {
                    "internal" => Strings.SlUsedInternal, "internal-missing" => Strings.SlUsedInternalMissing,
                    "none" => Strings.SlUsedNone, _ => string.Format(Strings.SlUsedFile, rest)
                };
                break;
            case "#write":
                status.Text = string.Format(Strings.StatusWriteFalldaten, W(1), Strings.WordCasesShort);
                break;
            case "#archive":
                status.Text = Strings.StatusArchiving;
                break;
            case "#done":
                done = true;
                errors.Text = string.Format(Strings.LblErrors, W(2));
                status.Text = $"{Strings.StatusGroupingFinished}: {W(1)} "
                    + $"{(W(1) == "1" ? Strings.WordCaseSingular : Strings.WordCasePlural)}, "
                    + $"{Strings.WordTimeLabel}{Strings.WordTimeColon} {time:hh\\:mm\\:ss}";
                break;
        }
    }

    private void OnCancel(object sender, RoutedEventArgs e)
    {
        if (proc == null)
            return;
        cancelled = true;
        status.Text = Strings.StatusCancelling;
        try { proc.Kill(true); }
        catch (Exception) { }
    }

    // Runs torvirencli (beside this exe) and hands each line of its output to onLine; err keeps the
    // first line of its error output. The window takes no input but BtnCancel meanwhile.
    private async Task<int> Run(IEnumerable<string> args, Action<string> onLine)
    {
        string cli = Path.Combine(Bin, "torvirencli");
        var psi = OperatingSystem.IsWindows() ? new ProcessStartInfo(cli + ".exe")
            : new ProcessStartInfo("dotnet") { ArgumentList = { cli + ".dll" } };
        foreach (string s in args)
            psi.ArgumentList.Add(s);
        psi.UseShellExecute = false;
        psi.CreateNoWindow = true;
        psi.RedirectStandardOutput = psi.RedirectStandardError = true;
        psi.StandardOutputEncoding = psi.StandardErrorEncoding = Encoding.UTF8;
        main.IsEnabled = btnGroup.IsEnabled = false;
        err = "";
        try
        {
            using var p = Process.Start(psi);
            proc = p;
            var errText = p.StandardError.ReadToEndAsync();
            string line;
            while ((line = await p.StandardOutput.ReadLineAsync()) != null)
                onLine?.Invoke(line);
            await p.WaitForExitAsync();
            err = (await errText).Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .FirstOrDefault() ?? "";
            return p.ExitCode;
        }
        catch (Exception ex)
        {
            err = ex.Message;
            return -1;
        }
        finally
        {
            proc = null;
            main.IsEnabled = btnGroup.IsEnabled = true;
            btnCancel.IsEnabled = false;
        }
    }
}
