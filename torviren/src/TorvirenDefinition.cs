/*
 * Holds a definition as Scheme source text and derives its version, base version, year and Bereich
 * from that text. Load reads a file, gunzipping names ending in .dat, and both entry paths go
 * through FromScm, which parses the header once; assigning scmSource later does not update the
 * derived fields.
 */
namespace torviren
{
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;

/*
** Modul TorvirenDefinition
*/

public class TorvirenDefinition
{
	private int year;
        public string scmSource = "";
	public string defVersion = ""; // Versionsnummer der Grouper-Definition, aus (def-version ...) in scmSource
	public string baseVersion = ""; // Versionsnummer der Grundversion, aus (base-version ...) in scmSource


	public TorvirenDefinition() {
    }

    public static TorvirenDefinition FromScm(string scm)
    {
    	var def = new TorvirenDefinition();
    	def.scmSource = scm;
    	def.ParseHeader();
    	return def;
    }

	public static TorvirenDefinition Load(string file)
	{
		bool dat = (file.ToLowerInvariant().EndsWith(".dat"));
		using (FileStream stream = File.OpenRead(file)) {
		if (!dat) {
		    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8)) {
			return TorvirenDefinition.FromScm(reader.ReadToEnd());
		    }
		} else {
		    using (GZipStream gzip = new GZipStream(stream, CompressionMode.Decompress)) {
			using (StreamReader reader = new StreamReader(gzip, Encoding.UTF8)) {
			    return TorvirenDefinition.FromScm(reader.ReadToEnd());
                        }
        	    }
		}
		}
	}

	/// <summary>
	/// Finds the first "(def-version X" anywhere in the text, allowing whitespace after the
	/// parenthesis; X may contain letters, digits and underscores.
	/// </summary>
	private static readonly Regex DefVersionRe = new Regex(@"\(\s*def-version\s+([A-Za-z0-9_]+)");
	private static readonly Regex BaseVersionRe = new Regex(@"\(\s*base-version\s+([A-Za-z0-9_]+)");

	private void ParseHeader()
	{
		Match matchDef = DefVersionRe.Match(scmSource);
		if (matchDef.Success) defVersion = matchDef.Groups[1].Value;
		Match matchBase = BaseVersionRe.Match(scmSource);
		if (matchBase.Success) baseVersion = matchBase.Groups[1].Value;
		// year: Teil nach dem ersten '_' aus der defVersion
		String[] parts = defVersion.Split('_');
		if (parts.Length >= 2) {
			int y;
			if (int.TryParse(parts[1], out y)) year = y;
		}
	}

	public int GetYear()
	{
		return year;
	}

	// Bereich aus der defVersion ableiten (Präfix A/P/R)
	public Bereich GetBereich()
	{
		if (defVersion.StartsWith("A")) return Bereich.Akutsomatik;
		if (defVersion.StartsWith("P")) return Bereich.Psychiatrie;
		if (defVersion.StartsWith("R")) return Bereich.Rehabilitation;
		return Bereich.Akutsomatik;
	}
}
}
