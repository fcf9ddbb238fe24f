/*
 * Holds the input of one case with no checks or conversion: every scalar value is kept as a
 * string. Every string field starts as an empty string and the three lists start empty, so these
 * fields are never null unless something sets them to null. Diagnoses, treatments and patient
 * movements are lists of separate record classes, each with its own defaults.
 */
using System.Collections.Generic;

namespace torviren;

/// <summary>
/// Eingabedaten eines Falls.
/// </summary>
public class Falldaten
{
    public string burnr = "";
    public string plz = "";
    public string standort = "";
    public string wohnkanton = "";
    public string statistikfall = "";
    public string behandlungsart = "";
    public string tarifsystem = "";
    public string fallid = "";
    public string agey = "";
    public string aged = "";
    public string ssw = "";
    public string ggw = "";
    public string dmb = "";
    public string freiwilligkeit = "";
    public string austritt = "";
    public List<FalldatenDiagnose> diagnosen = new List<FalldatenDiagnose>();
    public List<FalldatenBehandlung> behandlungen = new List<FalldatenBehandlung>();
    public List<FalldatenPatientenbewegung> bewegungen = new List<FalldatenPatientenbewegung>();
    public string ave = "";
    public string weg = "";
    public string sn = "";
    public string skz = "";
    public string ea = "";
    public string ad = "";
    public string ana = "";
    public string ed = "";
    public string mk = "";
    public string ei = "";
    public string gew = "";
    public string hktr = "";
    public string drg = "";
    public string pcg = "";
    public string rcg = "";
    public string mdc = "";
    public string cw = "";
    public string pccl = "";
    public string ecwt = "";
    public string zusatz = "";
    public string erhebungsjahr = "";
    public string standortkanton = "";
}
