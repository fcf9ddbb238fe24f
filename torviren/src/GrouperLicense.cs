/*
 * Holds a license (licensee, version, type, creation time and granted modules) together with a
 * code: a lowercase hex SHA-1 digest of those fields after XOR with a built-in key. A license is
 * either read from text in the layout ToString writes, or built from values, in which case the
 * constructor computes the code. Every check recomputes the code from the current fields and
 * compares it with the stored one, so any changed field makes the license fail. An empty code
 * marks a failed or incomplete read. Check is the combined entry point for the grouper version,
 * the definition year and the Bereich.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace torviren
{
    public class GrouperLicense
    {
        private int version;
        private GrouperLicenseType type;
        private DateTime created;
        private byte[] key = Encoding.UTF8.GetBytes("LICENSE-KEY-PLACEHOLDER");
        private string licensee = "";
        private List<GrouperLicenseModule> modules = new List<GrouperLicenseModule>();
        private string licensecode = "";

        /// <summary>
        /// A read error leaves licensecode empty, but a missing file throws from File.OpenRead,
        /// which lies outside the try.
        /// </summary>
        public GrouperLicense(string licfile)
        {
            using (StreamReader reader = new StreamReader(File.OpenRead(licfile), Encoding.UTF8))
            {
                try
                {
                    Read(reader);
                }
                catch (Exception ex)
                {
                    licensecode = "";
                }
            }
        }

        /// <summary>
        /// The reader is not disposed here, so the caller keeps ownership of it.
        /// </summary>
        public GrouperLicense(StreamReader reader)
        {
            Read(reader);
        }

        public void Read(StreamReader reader)
        {
            // Any exception means an invalid/missing license and leaves licensecode empty.
            try
            {
                // Collect non-empty lines
                List<string> lines = new List<string>();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line != "") lines.Add(line);
                }
                // Fewer than four non-empty lines cannot hold licensee, version and type,
                // timestamp and code, so the license is marked invalid.
                if (lines.Count < 4)
                {
                    licensecode = "";
                    return;
                }
                licensee = lines[0];
                // Line two reads "version type", e.g. "12 Kantonslizenz" gives version 12 and type
                // Kantonslizenz. Without a space IndexOf returns -1, Substring throws, and the
                // catch empties the code.
                int spaceIdx = lines[1].IndexOf(' ');
                version = int.Parse(lines[1].Substring(0, spaceIdx));
                type = Enum.Parse<GrouperLicenseType>(lines[1].Substring(spaceIdx + 1).Trim());
                // The timestamp must use the same format CalculateLicensecode hashes; otherwise
                // the recomputed code cannot match.
                created = DateTime.ParseExact(lines[2], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                licensecode = lines[3];
                // Lines after the code are module names and the "Modules:" header is skipped. An
                // unknown name throws, which empties the code.
                foreach (string s in lines.GetRange(4, lines.Count - 4))
                {
                    if (s != "Modules:") modules.Add(Enum.Parse<GrouperLicenseModule>(s));
                }
            }
            catch (Exception ex)
            {
                licensecode = "";
            }
        }

        /// <summary>
        /// Takes the current local time, seconds included, as the creation time.
        /// </summary>
        public GrouperLicense(string licensee, int version, GrouperLicenseType type, params GrouperLicenseModule[] modules)
            : this(licensee, version, type, DateTime.Now, modules) { }

        public GrouperLicense(string licensee, int version, GrouperLicenseType type, DateTime created, params GrouperLicenseModule[] modules)
        {
            this.licensee = licensee;
            this.version = version;
            this.type = type;
            this.created = created;
            // A null params array is accepted and yields no modules.
            if (modules != null) this.modules.AddRange(modules);
            // Computed last because the code covers every field set above.
            licensecode = CalculateLicensecode();
        }

        /// <summary>
        /// The module list is part of the hashed text, in list order, so the code must be
        /// recomputed after each addition.
        /// </summary>
        public void AddModule(GrouperLicenseModule module)
        {
            this.modules.Add(module);
            this.licensecode = CalculateLicensecode();
        }

        /// <summary>
        /// Passes only when the stored code equals a fresh one, a developer license is no older
        /// than three months plus one day, and the requested version is at most the licensed one;
        /// e.g. licensed 12 accepts 11 and 12 but rejects 13.
        /// </summary>
        public bool IsValid(int version)
        {
            if (licensecode == "") return false;
            if (licensecode != CalculateLicensecode()) return false;
            if (type == GrouperLicenseType.Entwicklerlizenz)
            {
                DateTime currentTime = DateTime.Now;
                DateTime expirationTime = created.AddMonths(3).AddDays(1);
                if (currentTime > expirationTime) return false;
            }
            return version <= this.version;
        }

        /// <summary>
        /// Same integrity test as IsValid, but with no expiry or version check.
        /// </summary>
        public bool IsModuleValid(GrouperLicenseModule module)
        {
            if (licensecode == "") return false;
            if (licensecode != CalculateLicensecode()) return false;
            return this.modules.Contains(module);
        }

        /// <summary>
        /// Returns a copy, so changes to it do not alter the license or its code.
        /// </summary>
        public List<GrouperLicenseModule> GetModules() { return new List<GrouperLicenseModule>(modules); }
        public string GetLicensee() { return licensee; }
        public int GetVersion() { return version; }
        public GrouperLicenseType GetLicenseType() { return type; }
        public DateTime GetCreated() { return created; }
        public string GetLicensecode() { return licensecode; }

        /// <summary>
        /// Concatenates licensee, version, type name, timestamp and module names, XORs the UTF-8
        /// bytes with the key, which repeats cyclically, and hashes with SHA-1. The 20 digest bytes
        /// become lowercase hex with a dash before every second byte after the first: ten groups of
        /// four characters and nine dashes.
        /// </summary>
        private string CalculateLicensecode()
        {
            StringBuilder userText = new StringBuilder();
            userText.Append(licensee);
            userText.Append(version);
            userText.Append(type);
            userText.Append(created.ToString("yyyy-MM-dd HH:mm:ss"));
            foreach (GrouperLicenseModule module in modules)
                userText.Append(module);
            byte[] textData = Encoding.UTF8.GetBytes(userText.ToString());
            // Oblivating text
            for (int k = 0, l = 0; k < textData.Length; k++, l++)
            {
                if (l >= key.Length) l = 0;
                textData[k] = (byte)(textData[k] ^ key[l]);
            }
            // Calculate a sha1 hash of the license, and retrieve the hexadecimal representation of it
            StringBuilder result = new StringBuilder();
            using (SHA1 sha = SHA1.Create())
            {
                byte[] digest = sha.ComputeHash(textData);
                for (int i = 0; i < digest.Length; i++)
                {
                    if (i > 0 && i % 2 == 0) result.Append("-");
                    result.Append(digest[i].ToString("x2"));
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Returns the first file whose name starts with "license" and whose path ends with ".txt",
        /// both ignoring case, or null if there is none.
        /// </summary>
        public static string GetLicFile(string defdir)
        {
            foreach (string file in Directory.GetFiles(defdir))
            {
                if (Path.GetFileName(file).ToLower().StartsWith("license") && file.ToLower().EndsWith(".txt"))
                    return file;
            }
            return null;
        }

        /// <summary>
        /// Writes the layout Read parses, with CRLF line ends, so a saved license reads back with
        /// the same code. A license without a code yields "".
        /// </summary>
        public override string ToString()
        {
            if (licensecode == null || licensecode == "") return "";
            StringBuilder result = new StringBuilder();
            result.Append(licensee).Append("\r\n");
            result.Append(version + " " + type).Append("\r\n");
            result.Append(created.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n");
            result.Append(licensecode).Append("\r\n");
            result.Append("Modules:\r\n");
            foreach (GrouperLicenseModule module in modules)
                result.Append(module).Append("\r\n");
            return result.ToString();
        }

        /// <summary>
        /// Tests the grouper version first, then the definition year, then the Bereich module; the
        /// first failure throws.
        /// </summary>
        public void Check(int grouperversion, Bereich bereich, TorvirenDefinition def)
        {
            if (!IsValid(grouperversion))
                throw new Exception("License not valid for grouper " + grouperversion);
            int year = def.GetYear();
            int yearCheck = year;
            // Licenses up to version 10 compare a year-derived number: 2021 gives 10 and 2023
            // gives 12. Newer licenses compare the year itself, e.g. 2024 needs a licensed version
            // of at least 2024.
            if (GetVersion() <= 10)
            {
                yearCheck = (year - 2021) + 10;
            }
            if (!IsValid(yearCheck))
                throw new Exception("License not valid for definition year " + year);
            CheckBereich(bereich);
        }

        /// <summary>
        /// Each Bereich needs its matching Grouper_ module; the LC modules are not tested here.
        /// </summary>
        private void CheckBereich(Bereich bereich)
        {
            if (bereich == Bereich.Akutsomatik && !IsModuleValid(GrouperLicenseModule.Grouper_Akutsomatik))
                throw new Exception("License not valid for Akutsomatik");
            if (bereich == Bereich.Rehabilitation && !IsModuleValid(GrouperLicenseModule.Grouper_Rehabilitation))
                throw new Exception("License not valid for Rehabilitation");
            if (bereich == Bereich.Psychiatrie && !IsModuleValid(GrouperLicenseModule.Grouper_Psychiatrie))
                throw new Exception("License not valid for Psychiatrie");
        }
    }
}
