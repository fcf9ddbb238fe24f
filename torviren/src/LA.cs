/*
 * Pairs a code string with an inclusive validity range of dates and formats it for output. The
 * constructors give an unlimited range, one full calendar year, or explicit bounds. Sorting puts
 * codes starting with "BP" before all others and then orders them by string comparison.
 */
namespace torviren
{
using System;
using System.Globalization;

public class LA : IComparable<LA>
{
	public string torviren;
	public DateOnly validFrom;
	public DateOnly validTo;

	public LA(string torviren)
	{
		this.torviren = torviren;
		validFrom = DateOnly.MinValue;
		validTo = DateOnly.MaxValue;
	}

	/// <summary>
	/// A year DateOnly cannot hold, e.g. 10000, makes parsing fail, and the range falls back to
	/// unlimited.
	/// </summary>
	public LA(string torviren, int year)
	{
		this.torviren = torviren;
		try
		{
			this.validFrom = DateOnly.ParseExact("01.01."+year, "dd.MM.yyyy", CultureInfo.InvariantCulture);
			this.validTo = DateOnly.ParseExact("31.12."+year, "dd.MM.yyyy", CultureInfo.InvariantCulture);
		}
		catch(Exception ex)
		{
			validFrom = DateOnly.MinValue;
			validTo = DateOnly.MaxValue;
		}     
	}

	public LA(string torviren, DateOnly validFrom, DateOnly validTo)
	{
		this.torviren = torviren;
		this.validFrom = validFrom;
		this.validTo = validTo;
	}

	public bool IsValid(DateOnly date)
	{
		return (validFrom <= date) && (date <= validTo);
	}

	int IComparable<LA>.CompareTo(LA other)
	{
		// A null other gives a comparison result of 1, so null sorts before any LA.
		return GetCompKey().CompareTo(other?.GetCompKey());
	}

    private string GetCompKey()
    {
    	return (torviren.StartsWith("BP") ? "0" : "1") + torviren;
    }

    // Emits the inline spec "torviren:ddMM:ddMM" with the validity clipped to the given year;
    // just torviren when the whole year is covered.
    internal string ToInlineSpec(int year)
    {
        DateOnly yStart = new DateOnly(year, 1, 1);
        DateOnly yEnd = new DateOnly(year, 12, 31);
        // Clips the range to the year; e.g. a range starting on 21 May and running past the year
        // end gives "code:2105:3112".
        DateOnly vFrom = (validFrom > yStart) ? validFrom : yStart;
        DateOnly vTo = (validTo < yEnd) ? validTo : yEnd;
        if (vFrom > vTo) return null; // no valid range for given year
        string from = vFrom.ToString("ddMM", System.Globalization.CultureInfo.InvariantCulture);
        string to = vTo.ToString("ddMM", System.Globalization.CultureInfo.InvariantCulture);
        if (from == "0101" && to == "3112") return torviren;
        return torviren + ":" + from + ":" + to;
    }

    // Short form, e.g. "300" or "295|2105-3112".
    public string GetShortString()
    {
    	string from = validFrom.ToString("ddMM");
    	string to = validTo.ToString("ddMM");
    	if (from == "0101" && to == "3112") return torviren;
    	return torviren + "|" + from + "-" + to;
    }
}
}
