/*
 * Parses a text license into licensee, version, type, creation time, a stored code and modules,
 * and checks it by recomputing that code from the parsed fields. The code is an SHA-1 hash of the
 * concatenated fields after XOR with a repeating key. Any parse failure empties licensecode, which
 * makes IsValid and IsModuleValid return false.
 */
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Globalization;
using System.Linq.Expressions;

namespace gui;

public class GrouperLicense
{
    private int version = 0;
    private GrouperLicenseType type;
    private DateTime created;
    private byte[] key = Encoding.UTF8.GetBytes("LICENSE-KEY-PLACEHOLDER");

    private string licensee = "";
    private List<GrouperLicenseModule> modules = new List<GrouperLicenseModule>();
    private string licensecode = "";

    public GrouperLicense(string licfile)
    {
        using var sr = new StreamReader(new FileStream(licfile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), Encoding.UTF8);

        try
        {
            Read(sr);
        }
        catch (Exception)
        {
            licensecode = "";
        }
    }

    public GrouperLicense(StreamReader reader)
    {
        Read(reader);
    }

    public void Read(StreamReader reader)
    {
        try
        {
            var linesbuffer = new List<string>();
            var line = reader.ReadLine();
            while (line != null)
            {
                line = line.Trim();
                if (line != "")
                {
                    linesbuffer.Add(line);
                }
                line = reader.ReadLine();
            }
            // Four non-empty lines are required: licensee, version with type, creation time, and
            // code; module lines are optional.
            if (linesbuffer.Count < 4)
            {
                licensecode = "";
                return;
            }

            licensee = linesbuffer[0];

            // The second line splits at its first space, e.g. "3 Entwicklerlizenz" gives version 3
            // and that type; with no space IndexOf gives -1, Substring throws and the catch
            // empties the code.
            var i = linesbuffer[1].IndexOf(' ');
            version = int.Parse(linesbuffer[1].Substring(0, i));
            type = Enum.Parse<GrouperLicenseType>(linesbuffer[1].Substring(i + 1).Trim());

            created = DateTime.ParseExact(linesbuffer[2], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            licensecode = linesbuffer[3];

            // Remaining lines are module names with any "Modules:" line skipped; an unknown name
            // throws, so the catch empties the code.
            foreach (var l in linesbuffer.GetRange(4, linesbuffer.Count - 4))
            {
                if (l != "Modules:")
                {
                    modules.Add(Enum.Parse<GrouperLicenseModule>(l));
                }
            }
        }
        catch (Exception)
        {
            licensecode = "";
        }
    }

    public void AddModule(GrouperLicenseModule module)
    {
        modules.Add(module);
        licensecode = CalculateLicensecode();
    }

    public bool IsValid(int version)
    {
        if (licensecode == "")
            return false;

        if (licensecode != CalculateLicensecode())
            return false;

        // Only this type expires, three months plus one day after creation, measured against local
        // time.
        if (type == GrouperLicenseType.Entwicklerlizenz)
        {
            if (DateTime.Now > created.AddMonths(3).AddDays(1))
                return false;
        }
        
        // The argument is the requested version, e.g. a version 3 license passes for 2 and 3 but
        // fails for 4.
        if (version > this.version)
            return false;

        return true;
    }

    public bool IsModuleValid(GrouperLicenseModule module)
    {
        if (licensecode == "")
            return false;

        if (licensecode != CalculateLicensecode())
            return false;

        return modules.Contains(module);
    }

    public List<GrouperLicenseModule> GetModules()
    {
        return new List<GrouperLicenseModule>(modules);
    }

    public string GetLicensee()
    {
        return licensee;
    }

    public int GetVersion()
    {
        return version;
    }

    public GrouperLicenseType GetLicenseType()
    {
        return type;
    }

    public DateTime GetCreated()
    {
        return created;
    }

    public string GetLicensecode()
    {
        return licensecode;
    }

    /// <summary>
    /// Field order, date format and module order all feed the hash, so changing any of them changes
    /// the code.
    /// </summary>
    private string CalculateLicensecode()
    {
        var sb = new StringBuilder();
        sb.Append(licensee);
        sb.Append(version);
        sb.Append(type);

        sb.Append(created.ToString("yyyy-MM-dd HH:mm:ss"));

        foreach (var module in modules)
        {
            sb.Append(module);
        }
        var bytes = Encoding.UTF8.GetBytes(sb.ToString());

        // j wraps to zero so the key repeats over input longer than it.
        for (int i = 0, j = 0; i < bytes.Length; i++, j++)
        {
            if (j >= key.Length) { j = 0; }
            bytes[i] = (byte)(bytes[i] ^ key[j]);
        }

        var s = new StringBuilder();
        using (SHA1 hash = SHA1.Create())
        {
            var data = hash.ComputeHash(bytes);
            for (int i = 0; i < data.Length; ++i)
            {
                // The 20 hash bytes become lowercase hex with a dash every two bytes, giving ten
                // groups of four characters.
                if (i > 0 && i % 2 == 0)
                    s.Append("-");
                s.Append(data[i].ToString("x2"));
            }
        }
        return s.ToString();
    }
}
