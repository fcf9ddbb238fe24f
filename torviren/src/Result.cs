/*
 * Gathers the grouping outcome for one case: codes, lists, error codes, and point values per gln
 * and lg pair that GetMFZOString renders. AddPoints keeps the highest value seen for a pair, while
 * SumPoints adds values up; both append a new entry when the pair is new.
 */
namespace torviren
{
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Linq;

public class Result
{
    private class LgPunkt {
        public string lg;
        public double punkte;
        public LgPunkt(string lg, double punkte) {
            this.lg = lg; this.punkte = punkte;
        }
    }

	public string fallid;
	public int slst;
	public string torviren = "";
	public string torviren_raw = "";
	public List<string> lgs = new();
	public int lactrl;
	public List<string> quer = new();
	public List<string> mfzs = new();
	public List<string> mfzo = new();
    public List<MFZOPoints> points = new();
    public SortedSet<string> lactrlcodes = new();
    public SortedSet<ErrorCode> errorcode = new();
    public string notes = "";
    public string zusatz = "";
    public int yearShiftDelta;
    public string defversion = "";
    public List<string> spitallisten = new();

	public Result(string fallid, int slst) {
		this.fallid = fallid;
		this.slst = slst;
    }

	// Gibt den ersten Fehlercode als String zurück, oder "0" wenn die Menge leer ist.
	public string GetErrorCode() {
		if (errorcode.Count == 0) return "0";
		// The set is sorted, so this is the smallest code under ErrorCode's ordering.
		return new List<ErrorCode>(errorcode)[0].GetCode();
	}

	public void AddPoints(string gln, string lg, double pts) {
		foreach(MFZOPoints p in points) {
			if (p.gln == gln && p.lg == lg) {
				if (pts > p.points) {
					p.points = pts;
				}
				return;
			}
		}
		points.Add(new MFZOPoints(gln, lg, pts));
	}

	public void SumPoints(string gln, string lg, double pts) {
		foreach(MFZOPoints p in points) {
			if (p.gln == gln && p.lg == lg) {
				p.points += pts;
				return;
			}
		}
		points.Add(new MFZOPoints(gln, lg, pts));
	}

	/// <summary>
	/// Groups sorted by gln, lgs in insertion order within a group, a repeated lg keeping its
	/// higher value. E.g. points (g1,x,2.5) and (g1,y,1) with mfzo ["m"] give
	/// "[[x*2.5:y*1.0]g1,[m]]", and no points and no mfzo give "[[]]".
	/// </summary>
	public string GetMFZOString() {
		StringBuilder result = new StringBuilder();
		result.Append('[');
		var gln2lgs = new SortedDictionary<string, List<LgPunkt>>();
		foreach(MFZOPoints pts in points) {
			if (!gln2lgs.ContainsKey(pts.gln)) gln2lgs[pts.gln] = new List<LgPunkt>();
			var lst = gln2lgs[pts.gln];
			LgPunkt existing = lst.FirstOrDefault(p => p.lg == pts.lg);
			if (existing == null) {
				lst.Add(new LgPunkt(pts.lg, pts.points));
			} else if (pts.points > existing.punkte) {
				existing.punkte = pts.points;
			}
		}
		foreach(string key in gln2lgs.Keys) {
				result.Append('[');
				foreach(LgPunkt pts in gln2lgs[key]) {
					result.Append(String.Format(CultureInfo.InvariantCulture, "{0}*{1:F1}:", pts.lg, pts.punkte));
				}
				// Removes the separator after the group's last lg; every group has at least one
				// entry, so this always trims.
				if (result.ToString().EndsWith(':')) result.Length--;
				result.Append(']');
				result.Append(key);
				result.Append(',');
		}
		result.Append('[');
		foreach(string lg in mfzo) {
			result.Append(lg).Append(':');
		}
		// Trims only when mfzo added entries; an empty list leaves "[" and yields "[]".
		if (result.ToString().EndsWith(':')) result.Length--;
		result.Append(']');
		result.Append(']');
		return result.ToString();
    }
}
}
