/*
 * Holds a list as raw Scheme source text with its version and year. Load reads the text from a
 * file and gunzips it when the name ends in .dat, ignoring case; FromScm wraps text already in
 * memory.
 */
namespace torviren
{
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

/*
** Modul Spitalliste
*/

public class Spitalliste
{
	public int year;
        /// <summary>
        /// Defaults to the Scheme false literal until a source is set.
        /// </summary>
        public string scmSource = "#f";
        public string listversion = "";

	public Spitalliste() {
        }

        // Wraps a SCM-source string instead of loading from a file.
        public static Spitalliste FromScm(string scm, string listversion, int year)
        {
            var sl = new Spitalliste();
            sl.scmSource = scm;
            sl.listversion = listversion;
            sl.year = year;
            return sl;
        }

	/// <summary>
	/// Sets only scmSource; listversion stays "" and year stays 0, unlike FromScm.
	/// </summary>
	public static Spitalliste Load(string file)
	{
		bool dat = (file.ToLowerInvariant().EndsWith(".dat"));
		using (FileStream stream = File.OpenRead(file)) {
		if (!dat) {
		    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8)) {
			Spitalliste result = new Spitalliste();
			result.scmSource = reader.ReadToEnd();
			return result;
		    }
		} else {
		    using (GZipStream gzip = new GZipStream(stream, CompressionMode.Decompress)) {
			using (StreamReader reader = new StreamReader(gzip, Encoding.UTF8)) {
			    Spitalliste result = new Spitalliste();
			    result.scmSource = reader.ReadToEnd();
			    return result;
                        }
            	    }
		}
		}
	}
}
}
