/*
 * Reads the file version of the running assembly and splits out its first three numeric parts;
 * with no version, Get returns "---" and each part is 0.
 */
namespace torviren
{
using System;
using System.Reflection;

public class Version
{
	public static string Get()
	{
	    return System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location)?.FileVersion ?? "---";
	}

	public static int GetMajor()
	{
		return GetPart(0);
	}

	public static int GetMinor()
	{
		return GetPart(1);
	}

	public static int GetBuild()
	{
		return GetPart(2);
	}

	private static int GetPart(int part)
	{
		if (part < 0 || part > 2) {
			throw new Exception("part must be between 0 and 2");
		}
		string version = Get();
		if (version == "---")
			return 0;
		// Throws when the version has fewer parts than requested or a part is not numeric.
		return int.Parse(version.Split('.')[part]);
	}
}
}
