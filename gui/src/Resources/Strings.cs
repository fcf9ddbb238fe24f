/*
 * Maps UI text keys to localized strings through one shared ResourceManager bound to the
 * assembly's embedded Strings resources. Every property passes its own name as the key to Get. Get
 * looks up the text for the current UI culture on each access, so nothing is cached here and a
 * culture switch shows up on the next read. ResourceManager falls back through parent cultures to
 * the neutral resources. When no entry exists at all, the key text itself comes back, so a missing
 * translation appears on screen as the raw key rather than as an error.
 */
using System.Globalization;
using System.Resources;

namespace gui.Resources;

/// <summary>
/// Typed accessor for localized UI strings. Falls back to the key itself when
/// no translation is found.
/// </summary>
public static partial class Strings
{
    /// <summary>
    /// Static readonly, so one manager keeps the per-culture resource sets it loads for the life of
    /// the process. The base name must match the embedded resource's name, otherwise no resource
    /// set is found and GetString throws MissingManifestResourceException instead of falling back
    /// to the key.
    /// </summary>
    private static readonly ResourceManager rm =
        new("gui.Resources.Strings", typeof(Strings).Assembly);

    /// <summary>
    /// The culture is passed explicitly, so a direct call gives the same result as a property.
    /// GetString returns null for a key absent from the current culture and all its parents, and
    /// that null becomes the key: Get("BtnGroup") with no entry returns "BtnGroup".
    /// </summary>
    public static string Get(string key) =>
        rm.GetString(key, CultureInfo.CurrentUICulture) ?? key;

    // Buttons
    public static string BtnSelectDataFolder => Get("BtnSelectDataFolder");
    /// <summary>
    /// Like every property here, the key string equals the property name. Renaming one side without
    /// the other, or without the resource entry, makes the UI show the bare key instead of the
    /// translation.
    /// </summary>
    public static string BtnSelectSpitallisten => Get("BtnSelectSpitallisten");
    public static string BtnGroup => Get("BtnGroup");
    public static string BtnCancel => Get("BtnCancel");
    public static string BtnSelectLicense => Get("BtnSelectLicense");
    public static string BtnConvertFiles => Get("BtnConvertFiles");

    // Labels / options
    public static string LblVersorgungsbereich => Get("LblVersorgungsbereich");
    public static string LblRelease => Get("LblRelease");
    public static string LblFmt => Get("LblFmt");
    public static string LblGaf => Get("LblGaf");
    public static string LblSplit => Get("LblSplit");
    public static string LblWohnkantonOverride => Get("LblWohnkantonOverride");
    public static string ChkShowExtended => Get("ChkShowExtended");
    public static string ChkFilterCasesSl => Get("ChkFilterCasesSl");

    /// <summary>
    /// Texts for the three care areas; nothing here ties them to the Bereich enum, so each is found
    /// only through its own key.
    /// </summary>
    public static string BereichAkutsomatik => Get("BereichAkutsomatik");
    public static string BereichPsychiatrie => Get("BereichPsychiatrie");
    public static string BereichRehabilitation => Get("BereichRehabilitation");

    public static string GafOhne => Get("GafOhne");
    public static string GafStandard => Get("GafStandard");
    public static string GafErweitert => Get("GafErweitert");

    /// <summary>
    /// Each split option is one key for a whole label, so a combined option such as
    /// SplitKantonBurnrPlz is translated as a single text rather than assembled from the texts of
    /// its parts.
    /// </summary>
    public static string SplitNone => Get("SplitNone");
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

    // Status bar messages
    public static string StatusReady => Get("StatusReady");
    public static string StatusBereit => Get("StatusBereit");
    public static string StatusGroupingStarted => Get("StatusGroupingStarted");
    public static string StatusGroupingCancelled => Get("StatusGroupingCancelled");
    public static string StatusCancelling => Get("StatusCancelling");
    public static string StatusScanFiles => Get("StatusScanFiles");
    public static string StatusNoDataFiles => Get("StatusNoDataFiles");
    public static string StatusConvertingFiles => Get("StatusConvertingFiles");
    public static string StatusArchiving => Get("StatusArchiving");
    public static string StatusGroupingFinished => Get("StatusGroupingFinished");
    /// <summary>
    /// Word keys come in singular and plural pairs, and the In variants are further separate keys.
    /// Choosing between them and joining them into a sentence happens outside this class, since Get
    /// returns each piece on its own.
    /// </summary>
    public static string WordTotal => Get("WordTotal");
    public static string WordCaseSingular => Get("WordCaseSingular");
    public static string WordCasePlural => Get("WordCasePlural");
    public static string WordCaseSingularIn => Get("WordCaseSingularIn");
    public static string WordCasePluralIn => Get("WordCasePluralIn");
    public static string WordDataFileSingular => Get("WordDataFileSingular");
    public static string WordDataFilePlural => Get("WordDataFilePlural");
    public static string WordAndOneAugmentFile => Get("WordAndOneAugmentFile");
    public static string WordAndAugmentFiles => Get("WordAndAugmentFiles");
    public static string WordAnd => Get("WordAnd");
    public static string WordTimeLabel => Get("WordTimeLabel");
    public static string WordTimeColon => Get("WordTimeColon");
    public static string WordCasesGesamt => Get("WordCasesGesamt");
    public static string WordCasesShort => Get("WordCasesShort");
    public static string StatusAugmentFile => Get("StatusAugmentFile");
    public static string StatusDataFile => Get("StatusDataFile");

    // Grouper step messages
    public static string StatusImportAdmin => Get("StatusImportAdmin");
    public static string StatusImportNeu => Get("StatusImportNeu");
    public static string StatusImportDiag => Get("StatusImportDiag");
    public static string StatusImportBeh => Get("StatusImportBeh");
    public static string StatusImportBew => Get("StatusImportBew");
    public static string StatusWriteFalldaten => Get("StatusWriteFalldaten");

    // Message boxes
    public static string MsgNoLicense => Get("MsgNoLicense");
    public static string MsgLicenseExpired => Get("MsgLicenseExpired");
    public static string MsgLicenseCopyFailed => Get("MsgLicenseCopyFailed");
    public static string MsgLicenseInvalid => Get("MsgLicenseInvalid");
    public static string MsgFilesNeedConversion => Get("MsgFilesNeedConversion");
    public static string MsgCfgMissing => Get("MsgCfgMissing");
    /// <summary>
    /// DialogLicenseFilter is returned as plain text; if it is used as a file dialog filter, its
    /// translation has to keep that filter syntax intact.
    /// </summary>
    public static string DialogLicenseFilter => Get("DialogLicenseFilter");
    public static string DialogAllFiles => Get("DialogAllFiles");

    // TORVIREN overview section
    public static string LblTorvirenOverview => Get("LblTorvirenOverview");
    public static string LblColTotal => Get("LblColTotal");
    public static string LblColGroupable => Get("LblColGroupable");
    public static string LblAugmentFiles => Get("LblAugmentFiles");
    public static string LblDataFiles => Get("LblDataFiles");

    // SL row inside TORVIREN overview
    public static string LblSlDefs => Get("LblSlDefs");
    public static string LblSpitalliste => Get("LblSpitalliste");

    // SL state
    public static string SlModeInternal => Get("SlModeInternal");
    /// <summary>
    /// The SL mode keys and the SL usage keys are separate texts, so the chosen mode and the list
    /// actually used can be worded independently.
    /// </summary>
    public static string SlModeFiles => Get("SlModeFiles");
    public static string SlModeNone => Get("SlModeNone");
    public static string SlUsedInternal => Get("SlUsedInternal");
    public static string SlUsedInternalMissing => Get("SlUsedInternalMissing");
    public static string SlUsedNone => Get("SlUsedNone");
    public static string SlUsedFile => Get("SlUsedFile");

    // Errors
    public static string LblErrors => Get("LblErrors");

    // TORVIREN definition
    public static string LblTorvirenDefinition => Get("LblTorvirenDefinition");
}
