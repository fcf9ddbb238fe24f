using System.Globalization;
using System.Resources;

namespace gui.Resources;

/// <summary>
/// Static accessor for the GUI's translatable strings. Each property looks up
/// its text for <see cref="CultureInfo.CurrentUICulture"/> through a
/// <see cref="ResourceManager"/> and falls back to the key itself when no
/// text is found.
/// </summary>
public static class Strings
{
    /// <summary>
    /// Built once for the whole process; every property below shares it. The base name must match
    /// the embedded resource's namespace-qualified name, otherwise every lookup returns null and
    /// the UI shows raw keys.
    /// </summary>
    private static readonly ResourceManager rm = new ResourceManager(
        "gui.Resources.Strings", typeof(Strings).Assembly);

    /// <summary>
    /// Looked up on every call rather than cached, so a change to CurrentUICulture is picked up the
    /// next time a property is read. A missing key or missing translation yields the key itself
    /// instead of null, so bindings never receive null. Example: an untranslated "BtnGroup"
    /// displays as "BtnGroup".
    /// </summary>
    public static string Get(string key) =>
        rm.GetString(key, CultureInfo.CurrentUICulture) ?? key;

    // ----- Button labels --------------------------------------------------
    public static string BtnSelectDataFolder => Get("BtnSelectDataFolder");
    /// <summary>
    /// Each property name equals its resource key; renaming one without the other makes the label
    /// fall back to the bare key.
    /// </summary>
    public static string BtnSelectSpitallisten => Get("BtnSelectSpitallisten");
    public static string BtnResetSpitallisten => Get("BtnResetSpitallisten");
    public static string BtnGroup => Get("BtnGroup");
    public static string BtnCancel => Get("BtnCancel");
    public static string BtnSelectLicense => Get("BtnSelectLicense");
    public static string BtnConvertFiles => Get("BtnConvertFiles");

    // ----- Radio group headers --------------------------------------------
    public static string LblVersorgungsbereich => Get("LblVersorgungsbereich");
    /// <summary>
    /// Header texts for the radio groups; the option labels for each group follow further down.
    /// </summary>
    public static string LblRelease => Get("LblRelease");
    public static string LblFmt => Get("LblFmt");
    public static string LblGaf => Get("LblGaf");
    public static string LblSplit => Get("LblSplit");
    public static string LblWohnkantonOverride => Get("LblWohnkantonOverride");

    // ----- Checkbox toggles -----------------------------------------------
    public static string ChkShowExtended => Get("ChkShowExtended");
    public static string ChkFilterCasesSl => Get("ChkFilterCasesSl");

    // ----- Versorgungsbereich (Bereich) radio labels ----------------------
    public static string BereichAkutsomatik => Get("BereichAkutsomatik");
    public static string BereichPsychiatrie => Get("BereichPsychiatrie");
    public static string BereichRehabilitation => Get("BereichRehabilitation");

    // ----- GAF radio labels -----------------------------------------------
    public static string GafOhne => Get("GafOhne");
    public static string GafStandard => Get("GafStandard");
    public static string GafErweitert => Get("GafErweitert");

    // ----- Splitorganisationen radio labels -------------------------------
    public static string SplitNone => Get("SplitNone");
    /// <summary>
    /// One label per split option; keys must stay in step with the resource file entries.
    /// </summary>
    public static string SplitBurnr => Get("SplitBurnr");
    public static string SplitBurnrPlz => Get("SplitBurnrPlz");
    public static string SplitKanton => Get("SplitKanton");
    public static string SplitKantonBurnr => Get("SplitKantonBurnr");
    public static string SplitKantonBurnrPlz => Get("SplitKantonBurnrPlz");
    public static string SplitKantonPlz => Get("SplitKantonPlz");
    public static string SplitKantonKuerzel => Get("SplitKantonKuerzel");
    public static string SplitKantonName => Get("SplitKantonName");
    public static string SplitPlz => Get("SplitPlz");
    public static string SplitKuerzel => Get("SplitKuerzel");
    public static string SplitName => Get("SplitName");
    public static string SplitWohnkanton => Get("SplitWohnkanton");
    public static string SplitBurnrWohnkanton => Get("SplitBurnrWohnkanton");
    public static string SplitNameWohnkanton => Get("SplitNameWohnkanton");
    public static string SplitKuerzelWohnkanton => Get("SplitKuerzelWohnkanton");

    // ----- Status updates -------------------------------------------------
    public static string StatusReady => Get("StatusReady");
    /// <summary>
    /// StatusReady and StatusBereit are separate keys, so each needs its own entry in every
    /// resource file.
    /// </summary>
    public static string StatusBereit => Get("StatusBereit");
    public static string StatusGroupingStarted => Get("StatusGroupingStarted");
    public static string StatusGroupingCancelled => Get("StatusGroupingCancelled");
    public static string StatusCancelling => Get("StatusCancelling");
    public static string StatusScanFiles => Get("StatusScanFiles");
    public static string StatusNoDataFiles => Get("StatusNoDataFiles");
    public static string StatusConvertingFiles => Get("StatusConvertingFiles");
    public static string StatusArchiving => Get("StatusArchiving");
    public static string StatusGroupingFinished => Get("StatusGroupingFinished");

    // ----- Word-like fragments composed into status strings ----------------
    public static string WordTotal => Get("WordTotal");
    /// <summary>
    /// These fragments are joined by callers into status lines, so the text of each must fit the
    /// wording around it in every language.
    /// </summary>
    public static string WordCaseSingular => Get("WordCaseSingular");
    public static string WordCasePlural => Get("WordCasePlural");
    /// <summary>
    /// The "In" variants are distinct keys from the plain singular and plural forms and need their
    /// own translations.
    /// </summary>
    public static string WordCaseSingularIn => Get("WordCaseSingularIn");
    public static string WordCasePluralIn => Get("WordCasePluralIn");
    public static string WordDataFileSingular => Get("WordDataFileSingular");
    public static string WordDataFilePlural => Get("WordDataFilePlural");
    /// <summary>
    /// Key chosen by count: one augment file versus several.
    /// </summary>
    public static string WordAndOneAugmentFile => Get("WordAndOneAugmentFile");
    public static string WordAndAugmentFiles => Get("WordAndAugmentFiles");
    public static string WordAnd => Get("WordAnd");
    public static string WordTimeLabel => Get("WordTimeLabel");
    public static string WordTimeColon => Get("WordTimeColon");
    public static string WordCasesGesamt => Get("WordCasesGesamt");
    public static string WordCasesShort => Get("WordCasesShort");

    // ----- File-kind nouns ------------------------------------------------
    public static string StatusAugmentFile => Get("StatusAugmentFile");
    /// <summary>
    /// Nouns for the two file kinds named in progress text.
    /// </summary>
    public static string StatusDataFile => Get("StatusDataFile");

    // ----- Per-file progress messages -------------------------------------
    public static string StatusImportAdmin => Get("StatusImportAdmin");
    public static string StatusImportNeu => Get("StatusImportNeu");
    public static string StatusImportDiag => Get("StatusImportDiag");
    public static string StatusImportBeh => Get("StatusImportBeh");
    public static string StatusImportBew => Get("StatusImportBew");
    public static string StatusWriteFalldaten => Get("StatusWriteFalldaten");

    // ----- Modal messages -------------------------------------------------
    public static string MsgNoLicense => Get("MsgNoLicense");
    /// <summary>
    /// Texts for modal dialogs; a missing entry shows the key in the dialog.
    /// </summary>
    public static string MsgLicenseExpired => Get("MsgLicenseExpired");
    public static string MsgLicenseCopyFailed => Get("MsgLicenseCopyFailed");
    public static string MsgLicenseInvalid => Get("MsgLicenseInvalid");
    public static string MsgFilesNeedConversion => Get("MsgFilesNeedConversion");
    public static string MsgCfgMissing => Get("MsgCfgMissing");

    // ----- File-dialog filter strings ------------------------------------
    public static string DialogLicenseFilter => Get("DialogLicenseFilter");
    public static string DialogAllFiles => Get("DialogAllFiles");

    // ----- Torviren Overview column headers + row labels ---------------------
    public static string LblTorvirenOverview => Get("LblTorvirenOverview");
    /// <summary>
    /// Headers and row labels of the Torviren overview table.
    /// </summary>
    public static string LblColTotal => Get("LblColTotal");
    public static string LblColGroupable => Get("LblColGroupable");
    public static string LblAugmentFiles => Get("LblAugmentFiles");
    public static string LblDataFiles => Get("LblDataFiles");
    public static string LblSlFiles => Get("LblSlFiles");
    public static string LblSlDefs => Get("LblSlDefs");
    public static string LblErrors => Get("LblErrors");
    public static string LblTorvirenDefinition => Get("LblTorvirenDefinition");
}
