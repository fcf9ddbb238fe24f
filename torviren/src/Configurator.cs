/*
 * Finds the matching definition, catalog or hospital list by parsing file names of the form
 * prefix_year_..., in one definitions source and in an ordered list of hospital-list sources. Each
 * source is either a directory or a zip archive. Each Find method builds a name test and passes it
 * to FindEntryNamed, which uses ScanDir or ScanZip. The scan keeps the matching entry with the
 * highest Version and returns its stem and content as a two-element array. Files ending in .dat
 * are gunzipped, .scm files are read directly, and other files are ignored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace torviren;

/// <summary>
/// Sucht Definitionen (<c>-def</c>), Kataloge (<c>-catalog</c>) und Spitallisten (<c>-sl</c>) in einem
/// Verzeichnis oder einer Zipdatei. Bei mehreren Treffern gewinnt die hoechste Versionszahl aus dem
/// Dateinamen. Dateien mit Endung <c>.dat</c> werden als gzip gelesen, <c>.scm</c> als Text.
/// </summary>
public class Configurator
{
    /// <summary>
    /// Null until WithDefinitionsDir is called, and then definition and catalog lookups find
    /// nothing; a later call replaces it.
    /// </summary>
    private string defSource;
    private readonly List<string> slSources = new List<string>();

    public static Configurator Create() => new Configurator();

    public void WithDefinitionsDir(string f) => defSource = f;

    public void WithSpitallistenDir(string f) => slSources.Add(f);

    public void ClearDefinitions() => defSource = null;

    public void ClearSpitallisten() => slSources.Clear();

    /// <summary>
    /// First letter of every file stem; every area other than the two named ones falls back to A.
    /// </summary>
    private static string Prefix(Bereich b) => b switch
    {
        Bereich.Psychiatrie => "P",
        Bereich.Rehabilitation => "R",
        _ => "A"
    };

    /// <summary>
    /// Definition zum Bereich, Jahr und Suffix; null, wenn nicht gefunden. Abgeglichen wird der
    /// Stamm <c>&lt;P&gt;_&lt;Jahr&gt;_&lt;Release&gt;[_&lt;Suffix&gt;]-def</c>; der neueste
    /// Release (Dateinamen-Version) gewinnt.
    /// </summary>
    public virtual TorvirenDefinition FindDefinition(Bereich bereich, int year, string suffix)
    {
        // The result array holds the matched stem at index 0 and the file content at index 1.
        string[] e = FindEntryNamed(defSource, stem =>
            MatchRelease(stem, bereich, year, suffix, "-def"));
        return e == null ? null : TorvirenDefinition.FromScm(e[1]);
    }

    /// <summary>Katalog zum Bereich, Jahr und Suffix als Text; leer, wenn nicht gefunden.</summary>
    public string FindCatalog(Bereich bereich, int year, string suffix)
    {
        string[] e = FindEntryNamed(defSource, stem =>
            MatchRelease(stem, bereich, year, suffix, "-catalog"));
        return e == null ? "" : e[1];
    }

    /// <summary>Spitalliste zum Bereich, Jahr und Kanton; leer, wenn nicht gefunden.</summary>
    public virtual Spitalliste FindSpitallisten(Bereich bereich, int year, string kanton)
    {
        foreach (string src in slSources)
        {
            // Each source is searched on its own, so a newer version in a later source never beats
            // a match in an earlier one.
            string[] e = FindEntryNamed(src, stem =>
                MatchSl(stem, bereich, year, kanton));
            if (e != null)
            {
                // The stem is passed without its -sl ending, for example A_2024_3_ZH.
                return Spitalliste.FromScm(e[1], Stem(e[0], "-sl"), year);
            }
        }
        return new Spitalliste();
    }

    private static bool MatchRelease(string stem, Bereich bereich, int year, string suffix, string tail)
    {
        string lead = Prefix(bereich) + "_" + year + "_";
        if (!stem.EndsWith(tail) || !stem.StartsWith(lead))
        {
            return false;
        }
        // Example: prefix A, year 2024, tail -def and stem A_2024_12_x-def give lead A_2024_, rel
        // 12_x, release 12 and suffix x; A_2024_12-def matches only a null or empty suffix.
        string rel = stem.Substring(lead.Length, stem.Length - lead.Length - tail.Length);
        int underscore = rel.IndexOf('_');
        string relName = underscore < 0 ? rel : rel.Substring(0, underscore);
        // Everything after the first underscore is the suffix, so a suffix may itself contain
        // underscores.
        string suf = underscore < 0 ? "" : rel.Substring(underscore + 1);
        return IsDigits(relName) && suf == (suffix ?? "");
    }

    private static bool MatchSl(string stem, Bereich bereich, int year, string kanton)
    {
        string lead = Prefix(bereich) + "_" + year + "_";
        if (!stem.EndsWith("-sl") || !stem.StartsWith(lead))
        {
            return false;
        }
        // Accepts A_2024_ZH-sl and A_2024_3_ZH-sl; three or more parts, or a first part that is
        // not all digits, are rejected.
        string[] rel = stem.Substring(lead.Length, stem.Length - lead.Length - "-sl".Length).Split('_');
        string kuerzel;
        if (rel.Length == 1)
        {
            kuerzel = rel[0];
        }
        else if (rel.Length == 2 && IsDigits(rel[0]))
        {
            kuerzel = rel[1];
        }
        else
        {
            return false;
        }
        if (kuerzel.Length == 0)
        {
            return false;
        }
        // The code must be letters only, as judged by char.IsLetter, which also accepts non-ASCII
        // letters.
        foreach (char c in kuerzel)
        {
            if (!char.IsLetter(c))
            {
                return false;
            }
        }
        // A null or empty kanton accepts any code, so the list of whichever canton has the highest
        // Version is returned; otherwise the codes compare case-insensitively.
        return string.IsNullOrEmpty(kanton) || string.Equals(kuerzel, kanton, StringComparison.OrdinalIgnoreCase);
    }

    private static bool IsDigits(string s)
    {
        if (s.Length == 0)
        {
            return false;
        }
        foreach (char c in s)
        {
            if (c < '0' || c > '9')
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Sucht den Eintrag (Stamm ohne .scm/.dat) der neuesten Version, der <paramref name="match"/>
    /// genuegt, und liefert Stamm und Inhalt; null, wenn die Quelle null ist oder kein Treffer vorliegt.
    /// Die Quelle ist ein Verzeichnis oder eine Zipdatei.
    /// </summary>
    private static string[] FindEntryNamed(string source, Func<string, bool> match)
    {
        if (source == null)
        {
            return null;
        }
        // A directory is checked first, and any other existing path is opened as a zip archive.
        if (Directory.Exists(source))
        {
            return ScanDir(source, match);
        }
        if (File.Exists(source))
        {
            return ScanZip(source, match);
        }
        return null;
    }

    private static string[] ScanDir(string dir, Func<string, bool> match)
    {
        string bestPath = null;
        string bestBase = null;
        foreach (string path in Directory.GetFiles(dir))
        {
            string stem = StripExt(Path.GetFileName(path));
            if (stem == null || !match(stem))
            {
                continue;
            }
            // The strict comparison keeps the first enumerated entry when versions are equal;
            // Directory.GetFiles does not search subdirectories.
            if (bestBase == null || Version(stem) > Version(bestBase))
            {
                bestPath = path;
                bestBase = stem;
            }
        }
        if (bestPath == null)
        {
            return null;
        }
        // Whether to decompress is decided by the winning file's extension, ignoring case.
        bool gz = bestPath.ToLowerInvariant().EndsWith(".dat");
        using (FileStream file = File.OpenRead(bestPath))
        using (Stream stream = gz ? new GZipStream(file, CompressionMode.Decompress) : file)
        {
            return new[] { bestBase, ReadAll(stream) };
        }
    }

    private static string[] ScanZip(string zip, Func<string, bool> match)
    {
        using (ZipArchive archive = ZipFile.OpenRead(zip))
        {
            ZipArchiveEntry best = null;
            string bestBase = null;
            foreach (ZipArchiveEntry e in archive.Entries)
            {
                // Entries with an empty Name are directory entries; Name drops the folder path, so
                // files in subfolders match by file name alone.
                if (string.IsNullOrEmpty(e.Name))
                {
                    continue;
                }
                string stem = StripExt(e.Name);
                if (stem == null || !match(stem))
                {
                    continue;
                }
                if (bestBase == null || Version(stem) > Version(bestBase))
                {
                    best = e;
                    bestBase = stem;
                }
            }
            if (best == null)
            {
                return null;
            }
            bool gz = best.Name.ToLowerInvariant().EndsWith(".dat");
            // Reading stays inside the archive's using block because entry streams only work while
            // the archive is open.
            using (Stream entryStream = best.Open())
            using (Stream stream = gz ? new GZipStream(entryStream, CompressionMode.Decompress) : entryStream)
            {
                return new[] { bestBase, ReadAll(stream) };
            }
        }
    }

    // Entry-Stamm ohne .scm/.dat; null bei nicht erkannte Endung.
    private static string StripExt(string name)
    {
        string low = name.ToLowerInvariant();
        if (low.EndsWith(".scm") || low.EndsWith(".dat"))
        {
            // Only the extension test ignores case; the stem keeps its case, so X_1.DAT yields
            // X_1.
            return name.Substring(0, name.Length - 4);
        }
        return null;
    }

    // Stamm ohne End-Suffix ("-def"/"-sl"/"-catalog") zurueck.
    private static string Stem(string name, string suffix)
    {
        return name.EndsWith(suffix) ? name.Substring(0, name.Length - suffix.Length) : name;
    }

    // Letzter numerischer Teil des Stammes als Versionszahl, -1 bei null, 0 ohne Zahl.
    private static int Version(string stem)
    {
        if (stem == null)
        {
            return -1;
        }
        string v = stem;
        foreach (string tail in new[] { "-def", "-sl", "-catalog" })
        {
            if (v.EndsWith(tail))
            {
                v = v.Substring(0, v.Length - tail.Length);
            }
        }
        // Example: A_2024_12_x-def becomes A_2024_12_x, with parts A, 2024, 12, x, and the last
        // number 12 is returned; prefix and year are not versions, so A_2024_ZH-sl yields 0.
        string[] parts = v.Split('_');
        for (int i = parts.Length - 1; i >= 2; i--)
        {
            if (int.TryParse(parts[i], out int n))
            {
                return n;
            }
        }
        return 0;
    }

    private static string ReadAll(Stream s)
    {
        using (StreamReader r = new StreamReader(s, Encoding.UTF8))
        {
            return r.ReadToEnd();
        }
    }
}
