/*
 * Groups hospital case data through a scheme engine. A release id, or an explicit definition plus
 * Spitalliste, is resolved into scheme sources, and those sources together with any
 * programmatically added hospital rows become a config object. That config is memoised in a
 * bounded LRU cache and marked stale when rows in its scope change. Group, RenderTestcase and
 * GetDetailsLog all fetch the live config through CurrentCfg and push the year-shift, simple-LC
 * and Wohnkanton settings onto it before calling the engine. Group also re-checks the licence and
 * remembers the case so that the log can be recomputed later.
 */
using System.Text;
using scheme;

namespace torviren;

/// <summary>The TORVIREN grouper: groups case data with a scheme-based engine.</summary>
public class Grouper
{
    /// <summary>
    /// Checked against the major version, Bereich and definition after every config switch and
    /// again on every Group call.
    /// </summary>
    private readonly GrouperLicense lic;
    private readonly Configurator configurator;
    /// <summary>
    /// One engine per Grouper; it builds the configs and runs every grouping, log and testcase
    /// render.
    /// </summary>
    private readonly SchemeEngine engine;

    /// <summary>
    /// bereich and def are always set together by SetRelease or SetConfig; a null def means no
    /// config has been chosen yet and makes CurrentCfg throw.
    /// </summary>
    private Bereich? bereich;
    private TorvirenDefinition? def;
    private bool yearShift, simpleLc;
    /// <summary>
    /// Holds a reference to the last Falldaten passed to Group, so GetDetailsLog replays that
    /// object as it is when the log is asked for.
    /// </summary>
    private Falldaten? lastFall;

    /// <summary>
    /// The starting capacity of both the config cache and the release cache.
    /// </summary>
    public const int DefaultCacheSize = 4;

    // The scheme-native config object, opaque here.
    private object? cfg;
    /// <summary>
    /// Set when AddInlineSl touches the live scope or ClearSpitallisten drops custom rows;
    /// CurrentCfg then rebuilds, and BuildCfg resets it to false.
    /// </summary>
    private bool cfgStale;

    // Counts full config builds.
    internal int ConfigsBuilt { get; private set; }

    /// <summary>
    /// release feeds testcase rendering and the {release} placeholder; kantonOverride is pushed to
    /// the engine before each use rather than baked into the config, so changing it never forces a
    /// rebuild.
    /// </summary>
    private string release = "", kantonOverride = "";

    /// <summary>The version of this .NET wrapper library.</summary>
    private readonly string grouperVersion = Version.Get();

    // The resolved release's sources.
    private string defScm = "";
    /// <summary>
    /// These defaults stay in place until SetRelease or SetConfig replaces them.
    /// </summary>
    private string slScm = "#f";
    private string slVersionStr = "none";

    // --- caches ----------------------------------------------------------
    // The config cache reuses the computed config per
    // (def, sl, customSls, source hashes). INVARIANT: a cache hit must
    // never change results. Bounded (LRU, default 4).
    private readonly Dictionary<string, OrderedEntries> customSls = new();
    /// <summary>
    /// customSls holds the added hospital rows per "Bereich_Jahr" scope such as "A_2026"; cfgCache
    /// maps the key string built in BuildCfg to the engine config it produced.
    /// </summary>
    private readonly LruCache<object?> cfgCache = new(DefaultCacheSize);

    // Bounded LRU memo of the parsed Sources, keyed by RELEASE ID.
    private readonly LruCache<Sources?> releaseCache = new(DefaultCacheSize);

    /// <summary>The resolved release's parsed sources.</summary>
    private sealed record Sources(TorvirenDefinition Def,
                                  string DefScm,
                                  string SlScm,
                                  string SlVersionStr);

    // --- construction ---------------------------------------------------

    private Grouper(GrouperLicense lic, Configurator configurator)
    {
        // Each Grouper owns its caches and custom rows, so separate instances never share configs.
        this.lic = lic;
        this.configurator = configurator;
        this.engine = new SchemeEngine();
    }

    /// <summary>Preferred: explicit licence file.</summary>
    public static Grouper Create(string? licfile)
    {
        // Uses a default Configurator, whose definition and Spitalliste directories are then set
        // through SetDefdir and SetSldir.
        return new Grouper(new GrouperLicense(licfile), Configurator.Create());
    }

    /// <summary>Advanced: inject the licence and configurator explicitly
    /// (tests / DI).</summary>
    public static Grouper Create(GrouperLicense lic, Configurator configurator)
    {
        return new Grouper(lic, configurator);
    }

    /// <summary>
    /// Only the release cache is dropped, so the next SetRelease re-resolves its sources from the
    /// directories; the live config stays in use until a release is set again.
    /// </summary>
    public void SetDefdir(string defdir)
    {
        configurator.WithDefinitionsDir(Required(defdir, nameof(defdir)));
        releaseCache.Clear();
    }

    public void SetSldir(string sldir)
    {
        configurator.WithSpitallistenDir(Required(sldir, nameof(sldir)));
        releaseCache.Clear();
    }

    /// <summary>
    /// Clears this wrapper's own caches: the config cache and the release
    /// cache.
    /// </summary>
    public void ClearCache()
    {
        // Neither cache holds the live config, so the current cfg keeps serving groupings after
        // this call.
        cfgCache.Clear();
        releaseCache.Clear();
    }

    /// <summary>
    /// Clears the caches and removes every configured definitions directory.
    /// </summary>
    public void ClearDefinitions()
    {
        ClearCache();
        // Caches are cleared first so that no cached Sources from the removed directories survive.
        configurator.ClearDefinitions();
    }

    /// <summary>
    /// Clears the caches and removes every configured spitallisten directory
    /// (and the programmatic AddSpitalliste() rows, marking the config stale).
    /// </summary>
    public void ClearSpitallisten()
    {
        ClearCache();
        // programmatic Spitalliste rows live in this wrapper, not the
        // Configurator: invalidate the config via the staleness flag.
        if (customSls.Count > 0)
        {
            // Only flagged when rows existed; with none, the live config did not include any and
            // stays valid.
            cfgStale = true;
        }
        customSls.Clear();
        configurator.ClearSpitallisten();
    }

    /// <summary>
    /// Sets the capacity of the config cache and of the release cache
    /// symmetrically. <c>cacheSize</c> must be at least 1. Shrinking evicts
    /// least-recently-used entries.
    /// <code>
    /// g.SetCacheSize(64);           // a larger cache
    /// </code>
    /// </summary>
    public void SetCacheSize(int cacheSize)
    {
        // A capacity of zero would make every Put evict its own entry at once, so values below 1
        // are rejected.
        if (cacheSize < 1)
            throw new ArgumentOutOfRangeException(nameof(cacheSize),
                "cacheSize must be at least 1");
        // Both caches share one size, which is why GetCacheSize reports only cfgCache.
        cfgCache.Capacity = cacheSize;
        releaseCache.Capacity = cacheSize;
    }

    /// <summary>The current capacity of the bounded LRU config/release caches.</summary>
    public int GetCacheSize() => cfgCache.Capacity;

    /// <summary>
    /// Not part of the config key; it is applied to the engine config before each Group, log and
    /// testcase call.
    /// </summary>
    public void SetKantonOverride(string kantonOverride)
    {
        // Normalise null to "".
        this.kantonOverride = kantonOverride ?? "";
    }

    /// <summary>
    /// Year-shift mode, passed to the engine on every grouping.
    /// Per-fall trace: <see cref="Result.yearShiftDelta"/>.
    /// </summary>
    public void SetYearShift(bool yearShift) => this.yearShift = yearShift;

    /// <summary>Whether year-shift mode is active.</summary>
    public bool IsYearShift() => yearShift;

    /// <summary>
    /// Simple LC determination, passed to the engine on every grouping.
    /// Orthogonal to year-shift.
    /// </summary>
    public void SetSimpleLc(bool simpleLc) => this.simpleLc = simpleLc;

    /// <summary>Whether simple LC mode is active.</summary>
    public bool IsSimpleLc() => simpleLc;

    /// <summary>Set the release, e.g. "A_2025_GROUPER", "P_2025_PSYCH-V8.0",
    /// "R_2025_SUVA". Resolves the definition and (for a release without a
    /// variant) the Spitalliste, caches the sources per release, builds the
    /// config and checks the licence.</summary>
    public void SetRelease(string release)
    {
        // Example: "P_2025_PSYCH-V8.0" splits into P, 2025 and PSYCH-V8.0, giving Psychiatrie,
        // jahr 2025 and variante "PSYCH-V8.0"; only a two-part id such as "A_2025" has an empty
        // variante.
        Required(release, nameof(release));
        var parts = release.Split('_');
        Bereich b = BereichOf(release, parts);
        // parts always has at least one element, so BereichOf can read parts[0]; an unknown prefix
        // or a non-numeric year throws InvalidOperationException.
        if (parts.Length < 2 || !int.TryParse(parts[1], out int jahr))
            throw new InvalidOperationException("Invalid release " + release);
        string variante = string.Join("_", parts.Skip(2));

        // The release cache is keyed by the full release string, so "A_2025" and "A_2025_GROUPER"
        // are resolved and cached separately.
        Sources? s = releaseCache.Get(release);
        if (s is null)
        {
            var d = configurator.FindDefinition(b, jahr, variante);
            if (d is null)
                throw new InvalidOperationException(
                    "Invalid release " + release + ", no def found");
            // A Spitalliste is looked up only when there is no variante; otherwise an empty
            // Spitalliste supplies the sources and version.
            var sl = variante == ""
                ? configurator.FindSpitallisten(b, jahr, "")
                : new Spitalliste();
            s = new Sources(d, d.scmSource, sl.scmSource, SlVersionOf(sl));
            releaseCache.Put(release, s);
        }
        // Release and Bereich change only once the release is resolved, together with def.
        this.release = release;
        this.bereich = b;
        this.def = s.Def;
        this.defScm = s.DefScm;
        this.slScm = s.SlScm;
        this.slVersionStr = s.SlVersionStr;

        // The config is built or reused first, and the licence is then checked for this wrapper's
        // major version, the Bereich and the definition.
        BuildCfg();
        lic.Check(Version.GetMajor(), bereich!.Value, def!);
    }

    /// <summary>Explicit TORVIREN definition and Spitalliste. The release id is
    /// taken from the def's defVersion.</summary>
    public void SetConfig(Bereich bereich, TorvirenDefinition def, Spitalliste sl)
    {
        // Both arguments are required, but Bereich is a value type and is taken as given.
        Required(def, nameof(def));
        Required(sl, nameof(sl));
        this.bereich = bereich;
        this.def = def;
        // The definition's defVersion becomes the release id, which also supplies the scope used
        // to pick custom rows in BuildCfg.
        release = def.defVersion;
        // custom-defined sources bypass the release cache.
        defScm = def.scmSource;
        slScm = sl.scmSource;
        slVersionStr = SlVersionOf(sl);
        BuildCfg();
        lic.Check(Version.GetMajor(), bereich, def);
    }

    /// <summary>
    /// Builds (or takes from the config cache) the scheme config for the
    /// current def / Spitalliste / custom rows and sources.
    /// </summary>
    private void BuildCfg()
    {
        // The key carries the versions, the programmatic customSls rows and
        // the source content hashes, so a source change never serves a
        // stale config.
        var slsRows = CurrentCustomSls();
        // Example: defVersion "A_2025_GROUPER", Spitalliste version "none" and no custom rows give
        // "A_2025_GROUPER|none||d<hash>|s<hash>". The rows join in insertion order, so the same
        // rows added in a different order produce a different key.
        string key = def!.defVersion + "|" + slVersionStr + "|" +
                     string.Join(";", slsRows) + "|d" + defScm.GetHashCode() +
                     "|s" + slScm.GetHashCode();
        // A hit reuses the engine object itself, so the year-shift and Kanton settings pushed
        // before each call land on that shared instance.
        object? c = cfgCache.Get(key);
        if (c is null)
        {
            // If MakeConfig throws, cfg stays null and the next CurrentCfg call retries the build
            // instead of using the previous config.
            cfg = null; // drop the old config while building the new one
            c = engine.MakeConfig(def.defVersion, slVersionStr,
                defScm, "", slScm, HospitalsScm, slsRows);
            // Counts cache misses only; a hit leaves the counter unchanged.
            ConfigsBuilt++;
            cfgCache.Put(key, c);
        }
        cfg = c;
        // Cleared on a hit as well, because a cached config with the same key already reflects the
        // current rows.
        cfgStale = false;
    }

    /// <summary>The live config, rebuilt on demand when it is missing or
    /// marked stale.</summary>
    private object CurrentCfg()
    {
        // A missing definition is the only state that cannot be recovered by rebuilding.
        if (def is null)
            throw new InvalidOperationException(
                "No config set (call SetRelease or SetConfig first)");
        // Covers a failed earlier build as well as a config marked stale by added or cleared rows.
        if (cfg is null || cfgStale)
            BuildCfg();
        return cfg!;
    }

    /// <summary>The ordered custom Spitalliste rows for the current version's
    /// (Bereich, Jahr) scope.</summary>
    private List<string> CurrentCustomSls()
    {
        // Rows are matched by scope, so rows registered for "A_2026_GROUPER" also apply to any
        // other 2026 acute-care defVersion.
        if (def is null ||
            !customSls.TryGetValue(ScopeOf(def.defVersion), out var rows))
            return new List<string>();
        // Returns a fresh list, so callers cannot alter the stored rows.
        return rows.Values();
    }

    /// <summary>Bereich_Jahr of a defVersion.</summary>
    private static string ScopeOf(string version)
    {
        var parts = version.Split('_');
        // "A_2026_GROUPER" gives "A_2026"; a version with no underscore is returned unchanged.
        return parts.Length <= 1 ? version : parts[0] + "_" + parts[1];
    }

    /// <summary>
    /// Adds/overrides a hospital in the Spitalliste of release
    /// <paramref name="release"/> ("A_2026_GROUPER", ...). Same (burnr, plz,
    /// location, reference, canton) as an existing entry overrides it; a row
    /// in the current config's scope marks the config stale.
    /// Example: <c>g.AddSpitalliste("A_2026_GROUPER", "0415",
    /// "9100", "Herisau", false, "AR", "UHRS", "UHRB", "UUHR", "URZD")</c>.
    /// </summary>
    public void AddSpitalliste(string release, string burnr, string plz,
                               string location, bool reference, string canton,
                               params string[] splgs)
    {
        // A null array throws, while null entries inside it are silently dropped.
        AddInlineSl(release, burnr, plz, location, reference, canton,
                    Required(splgs, nameof(splgs))
                        .Where(s => s is not null).ToList());
    }

    /// <summary>Same as the params torviren form, but takes LA entries.</summary>
    public void AddSpitalliste(string release, string burnr, string plz,
                               string location, bool reference, string canton,
                               List<LA> las)
    {
        Required(release, nameof(release));
        Required(las, nameof(las));
        // The year is parsed before AddInlineSl validates the release, so a malformed id fails
        // here with the exception of int.Parse or of the array index.
        int year = int.Parse(release.Split('_')[1]);
        var splgs = new List<string>();
        foreach (var la in las)
        {
            // LA entries that are null or lack a torviren are skipped, as are those whose inline spec
            // comes back null.
            if (la is null || la.torviren is null)
                continue;
            var spec = la.ToInlineSpec(year);
            if (spec is not null)
                splgs.Add(spec);
        }
        AddInlineSl(release, burnr, plz, location, reference, canton, splgs);
    }

    /// <summary>Shared registration path: <paramref name="shortSplgs"/> are
    /// already-rendered short labels.</summary>
    private void AddInlineSl(string release, string burnr, string plz,
                             string location, bool reference, string canton,
                             List<string> shortSplgs)
    {
        Required(release, nameof(release));
        Required(burnr, nameof(burnr));
        var parts = release.Split('_');
        // Called only to reject an unknown prefix; the returned Bereich is not used.
        BereichOf(release, parts);
        if (parts.Length < 2 || !int.TryParse(parts[1], out int jahr))
            throw new InvalidOperationException("Invalid release " + release);

        // With the documented example this key is "0415,9100,Herisau,0,AR"; null plz, location or
        // canton become empty fields.
        string key = burnr + "," + Nz(plz) + "," + Nz(location) + "," +
                     (reference ? "1" : "0") + "," + Nz(canton);
        // The stored row adds the year and the labels, e.g.
        // "0415,9100,Herisau,0,AR,2026,UHRS,UHRB,UUHR,URZD".
        var sb = new StringBuilder(key)
            .Append(',')
            .Append(jahr);
        foreach (string splg in shortSplgs)
            sb.Append(',').Append(splg);

        // The scope is built from the parsed year, so it matches ScopeOf only when the year is
        // written in its plain form such as "2026".
        string scope = parts[0] + "_" + jahr.ToString();
        if (!customSls.TryGetValue(scope, out var rows))
            customSls[scope] = rows = new OrderedEntries();
        // Re-adding the same hospital replaces its row but keeps its original position, so the
        // config key stays stable.
        rows.Put(key, sb.ToString());

        // a registration into the live config's scope marks it stale
        if (def is not null && scope == ScopeOf(def.defVersion))
            cfgStale = true;
    }

    // --- grouping -------------------------------------------------------

    public Result Group(Falldaten fall)
    {
        Required(fall, nameof(fall));
        // Fetched before the licence check, so a pending stale rebuild happens first.
        var c = CurrentCfg();
        lic.Check(Version.GetMajor(), bereich!.Value, def!);
        // Operators of every treatment get a stable deterministic order
        // (see NormalizeOperators); done on the Falldaten itself so a later
        // testcase rendering carries the normalized order.
        NormalizeOperators(fall);
        lastFall = fall;
        // Pushed on every call because a cached config can be shared across settings changes.
        engine.SetWohnkantonOverride(c, kantonOverride);
        engine.SetYearShift(c, yearShift);
        engine.SetSimpleLc(c, simpleLc);
        var alist = engine.Group(ToCommands(fall), c);
        return ToResult(fall, alist);
    }

    /// <summary>Renders the testcase string for the case.</summary>
    public string GetTestcase(Falldaten fall) => GetTestcase(fall, null);

    /// <summary>Result-arg overload for source compatibility; the result is
    /// not used.</summary>
    public string GetTestcase(Falldaten fall, Result? result)
    {
        // Rendering uses the live config and current settings; no earlier Group call is required.
        return RenderTestcase(fall, withLog: false);
    }

    /// <summary>Testcase render with the grouping log.</summary>
    public string GetTestcaseWithLog(Falldaten fall, Result result)
    {
        return RenderTestcase(fall, withLog: true);
    }

    public void WriteTestcase(Falldaten fall, string destfile)
    {
        WriteTestcase(fall, null, destfile);
    }

    /// <summary>Result-arg overload for source compatibility; the result is
    /// not used.</summary>
    public void WriteTestcase(Falldaten fall, Result? result, string destfile)
    {
        // Placeholders in destfile are expanded from the case and the current release before the
        // file is written.
        File.WriteAllText(ExpandDest(destfile, fall), GetTestcase(fall, result), Encoding.UTF8);
    }

    public void WriteTestcaseWithLog(Falldaten fall, Result result,
                                     string destfile)
    {
        File.WriteAllText(ExpandDest(destfile, fall), GetTestcaseWithLog(fall, result), Encoding.UTF8);
    }

    /// <summary>The grouping log of the last grouped case (current config
    /// and settings).</summary>
    public List<string> GetDetailsLog()
    {
        // Returns an empty list until a config is set and one case has been grouped.
        if (def is null || lastFall is null)
            return new List<string>();
        var c = CurrentCfg();
        engine.SetWohnkantonOverride(c, kantonOverride);
        engine.SetYearShift(c, yearShift);
        engine.SetSimpleLc(c, simpleLc);
        // The log is regrouped with the current settings, so changing a setting after Group
        // changes what is shown here.
        return engine.GroupLog(ToCommands(lastFall), c);
    }

    private string RenderTestcase(Falldaten fall, bool withLog)
    {
        Required(fall, nameof(fall));
        var c = CurrentCfg();
        // Rendering sorts operators too, so the testcase matches what Group would feed the engine.
        NormalizeOperators(fall);
        engine.SetWohnkantonOverride(c, kantonOverride);
        engine.SetYearShift(c, yearShift);
        engine.SetSimpleLc(c, simpleLc);
        // The engine renders the testcase string.
        return engine.TestcaseString(
            ToCommands(fall), c, withLog,
            release ?? "", kantonOverride ?? "",
            CurrentCustomSls(), grouperVersion);
    }

    private string ExpandDest(string dest, Falldaten f)
    {
        // Example: "out/{fallid}_{release}.txt" with fallid "42" and release "A_2025" becomes
        // "out/42_A_2025.txt"; null fields become empty text.
        return Required(dest, "destfile")
            .Replace("{burnr}", Nz(f.burnr))
            .Replace("{plz}", Nz(f.plz))
            .Replace("{standort}", Nz(f.standort))
            .Replace("{fallid}", Nz(f.fallid))
            .Replace("{release}", Nz(release));
    }

    // --- helpers --------------------------------------------------------

    private static string Nz(string? s) => s ?? "";

    /// <summary>
    /// Returns the argument so that checks can be chained inline; the exception carries the
    /// parameter name.
    /// </summary>
    private static T Required<T>(T? value, string name) where T : class
    {
        if (value is null)
            throw new ArgumentNullException(name, name + " must not be null");
        return value;
    }

    /// <summary>The non-null entries of a possibly null sequence.</summary>
    private static IEnumerable<T> Entries<T>(IEnumerable<T>? xs) where T : class
    {
        // Nulls are filtered lazily as the result is enumerated.
        if (xs != null)
            return xs.Where(x => x is not null);
        return Enumerable.Empty<T>();
    }

    /// <summary>
    /// An ordered string-keyed map: <see cref="Put"/> keeps the FIRST
    /// insertion position of a key and replaces its value, while
    /// <see cref="Values"/> returns the values in that first-insertion order.
    /// </summary>
    private sealed class OrderedEntries
    {
        private readonly List<string> keys = new();
        private readonly Dictionary<string, string> values = new();

        /// <summary>
        /// Example: Put(a,1), Put(b,2), Put(a,3) yields values 3 then 2.
        /// </summary>
        public void Put(string key, string value)
        {
            if (!values.ContainsKey(key))
                keys.Add(key);
            values[key] = value;
        }

        public List<string> Values() =>
            keys.Select(k => values[k]).ToList();
    }

    /// <summary>
    /// Bounded (count-only) LRU map: least-recently-used entry is evicted
    /// when a put would exceed the capacity.
    /// </summary>
    private sealed class LruCache<V> where V : class
    {
        /// <summary>
        /// map gives lookup by key, and order keeps recency, with the most recent at the front and
        /// the least recent at the back.
        /// </summary>
        private readonly Dictionary<string, LinkedListNode<KeyValuePair<string, V>>> map = new();
        private readonly LinkedList<KeyValuePair<string, V>> order = new();
        private int capacity;

        public LruCache(int capacity)
        {
            this.capacity = capacity;
        }

        /// <summary>Shrinking evicts LRU entries; values &lt; 1 are the
        /// caller's problem (enforced in SetCacheSize).</summary>
        public int Capacity
        {
            get => capacity;
            set
            {
                // Trimming right after the assignment makes shrinking evict at once, not at the
                // next Put.
                capacity = value;
                Trim();
            }
        }

        /// <summary>Returns null on a miss; hits renew the entry's recency.</summary>
        public V? Get(string key)
        {
            if (!map.TryGetValue(key, out var node))
                return null;
            // Moves the hit node to the front so that it is the last one to be evicted.
            order.Remove(node);
            order.AddFirst(node);
            return node.Value.Value;
        }

        public void Put(string key, V value)
        {
            // Re-putting a key drops its old node, so a key is never counted twice toward the
            // capacity.
            if (map.TryGetValue(key, out var existing))
                order.Remove(existing);
            map[key] = order.AddFirst(new KeyValuePair<string, V>(key, value));
            Trim();
        }

        public void Clear()
        {
            map.Clear();
            order.Clear();
        }

        private void Trim()
        {
            // With capacity 2 and puts of k1, k2 and k3 and no reads, k1 is evicted.
            while (map.Count > capacity)
            {
                var lru = order.Last!;
                order.RemoveLast();
                map.Remove(lru.Value.Key);
            }
        }
    }

    /// <summary>Renders the Falldaten to the engine's input command list.</summary>
    private static List<string[]> ToCommands(Falldaten f)
    {
        var commands = new List<string[]>();
        // Null or empty values are omitted, so the engine never receives empty scalar fields.
        void Add(string key, string? value)
        {
            if (string.IsNullOrEmpty(value))
                return;
            commands.Add(new[] { key, value! });
        }

        Add("burnr", f.burnr);
        Add("fallid", f.fallid);
        Add("plz", f.plz);
        Add("standort", f.standort);
        Add("standortkanton", f.standortkanton);
        Add("wohnkanton", f.wohnkanton);
        Add("erhebungsjahr", f.erhebungsjahr);
        Add("statistikfall", f.statistikfall);
        Add("behandlungsart", f.behandlungsart);
        Add("tarifsystem", f.tarifsystem);
        Add("austritt", f.austritt);
        Add("agey", f.agey);
        Add("aged", f.aged);
        Add("ssw", f.ssw);
        Add("ggw", f.ggw);
        Add("dmb", f.dmb);
        Add("freiwilligkeit", f.freiwilligkeit);
        Add("ave", f.ave);
        Add("weg", f.weg);
        Add("sn", f.sn);
        Add("skz", f.skz);
        Add("ea", f.ea);
        Add("ad", f.ad);
        Add("ana", f.ana);
        Add("ed", f.ed);
        Add("mk", f.mk);
        Add("ei", f.ei);
        Add("gew", f.gew);
        Add("hktr", f.hktr);
        Add("drg", f.drg);
        Add("pcg", f.pcg);
        Add("rcg", f.rcg);
        Add("mdc", f.mdc);
        Add("cw", f.cw);
        Add("pccl", f.pccl);
        Add("ecwt", f.ecwt);
        Add("zusatz", f.zusatz);

        // Each diagnosis becomes its own row, in list order.
        if (f.diagnosen != null)
        {
            foreach (var d in Entries(f.diagnosen))
                commands.Add(new[]
                    { "diagnose", Csv(d.code, d.seitigkeit, d.zusatz) });
        }
        if (f.behandlungen != null)
        {
            foreach (var tb in Entries(f.behandlungen))
            {
                commands.Add(new[]
                {
                    "behandlung",
                    Csv(tb.code, tb.seitigkeit, tb.beginn, tb.ambExt)
                });
                // Operator rows are emitted right after their treatment's row, so their position
                // ties them to that treatment.
                if (tb.operateure != null)
                    foreach (var op in Entries(tb.operateure))
                        commands.Add(new[]
                        {
                            "op", Csv(op.gln, op.funktion, op.zulassung)
                        });
            }
        }
        // Movement rows come last, after all treatments and their operators.
        if (f.bewegungen != null)
        {
            foreach (var b in Entries(f.bewegungen))
                commands.Add(new[]
                {
                    "bewegung", Csv(b.beginn, b.ende, b.art, b.burnr)
                });
        }
        return commands;
    }

    /// <summary>Joins row fields with commas; null → empty field.</summary>
    private static string Csv(params string?[] parts)
    {
        // Example: Csv("C50", null, "L") gives "C50,,L", so field positions are kept.
        var sb = new StringBuilder();
        for (int i = 0; i < parts.Length; i++)
        {
            if (i > 0)
                sb.Append(',');
            sb.Append(parts[i] ?? "");
        }
        return sb.ToString();
    }

    /// <summary>The grouping alist → Result record.</summary>
    private static Result ToResult(Falldaten fall, object? alist)
    {
        // fallid and the slst integer are constructor arguments; the remaining entries are read by
        // key from the engine's result list.
        var r = new Result(fall.fallid, SchemeEngine.EntryInt(alist, "slst"))
        {
            torviren = SchemeEngine.EntryStr(alist, "torviren"),
            torviren_raw = SchemeEngine.EntryStr(alist, "torviren-raw"),
            lactrl = SchemeEngine.EntryInt(alist, "lactrl"),
            lgs = SchemeEngine.EntryList(alist, "lgs"),
            quer = SchemeEngine.EntryList(alist, "quer"),
            mfzs = SchemeEngine.EntryList(alist, "mfzs"),
            mfzo = SchemeEngine.EntryList(alist, "mfzo"),
            notes = SchemeEngine.EntryStr(alist, "notes"),
            // Result.zusatz is the case's own value, not the engine's
            // `zusatz` entry.
            zusatz = fall.zusatz ?? "",
            defversion = SchemeEngine.EntryStr(alist, "defversion"),
        };
        // Error codes that ParseErrorCode rejects are dropped rather than failing the result.
        foreach (string c in SchemeEngine.EntryList(alist, "lactrlcodes"))
            r.lactrlcodes.Add(c);
        foreach (string c in SchemeEngine.EntryList(alist, "errorcode"))
        {
            var ec = ParseErrorCode(c);
            if (ec != null)
                r.errorcode.Add(ec);
        }
        // Each point triple is cast to two strings and a double; an entry of another shape throws
        // InvalidCastException.
        foreach (var pt in SchemeEngine.EntryTriples(alist, "points"))
            r.points.Add(new MFZOPoints((string)pt[0], (string)pt[1],
                                        (double)pt[2]));
        string slver = SchemeEngine.EntryStr(alist, "slversion");
        // The Spitalliste version is recorded only when the engine reports a non-empty one.
        if (slver.Length > 0)
            r.spitallisten.Add(slver);
        r.yearShiftDelta = SchemeEngine.EntryInt(alist, "year-shift-delta");
        return r;
    }

    /// <summary>Parses a code such as "V38": a one-letter prefix followed by
    /// a number; anything else yields null.</summary>
    private static ErrorCode? ParseErrorCode(string code)
    {
        // The prefix is always the first character, and the rest must parse as an int.
        if (string.IsNullOrEmpty(code) || code.Length < 2)
            return null;
        // "V38" gives ("V", 38), while "V" and "VX" both give null.
        return int.TryParse(code.Substring(1), out int num)
            ? new ErrorCode(code.Substring(0, 1), num)
            : null;
    }

    /// <summary>
    /// Every treatment's operator list gets a deterministic order —
    /// function "1" (Hauptoperateur) ranks first, then "2" (Assistent),
    /// unknown functions last; within a function zulassung "1" (Zulassung)
    /// then "0" (keine Zulassung) then anything else; then by gln. Null
    /// operators go last.
    /// </summary>
    private static void NormalizeOperators(Falldaten fall)
    {
        // Lists are sorted in place, so the caller's Falldaten keeps the new order.
        if (fall.behandlungen == null)
            return;
        // -- order: funktion, zulassung, gln
        foreach (var t in Entries(fall.behandlungen))
        {
            if (t.operateure != null)
                t.operateure.Sort((a, b) =>
                {
                    // A null sorts after any operator, and two nulls compare equal.
                    if (a == null || b == null)
                        return a != null ? -1 : (b != null ? 1 : 0);
                    int c = FunktionRank(a.funktion).CompareTo(FunktionRank(b.funktion));
                    if (c != 0) return c;
                    c = ZulassungRank(a.zulassung).CompareTo(ZulassungRank(b.zulassung));
                    if (c != 0) return c;
                    // Example: operators (funktion 2, zulassung 1), (1, 0) and (1, 1) sort as (1,
                    // 1), (1, 0), then (2, 1); gln breaks ties by ordinal comparison.
                    return string.CompareOrdinal(a.gln, b.gln);
                });
        }
    }

    /// <summary>
    /// Any function other than "1" or "2", including null, shares the last rank.
    /// </summary>
    private static int FunktionRank(string f) => f switch
    {
        "1" => 0,
        "2" => 1,
        _ => 2,
    };

    /// <summary>"1" (Zulassung) ranks first, then "0" (keine Zulassung),
    /// anything else last.</summary>
    private static int ZulassungRank(string z) => z switch
    {
        "1" => 0,
        "0" => 1,
        _ => 2,
    };

    private static Bereich BereichOf(string release, string[] parts)
    {
        // Only the A, P and R prefixes are accepted; anything else throws
        // InvalidOperationException.
        switch (parts[0])
        {
            case "A":
                return Bereich.Akutsomatik;
            case "P":
                return Bereich.Psychiatrie;
            case "R":
                return Bereich.Rehabilitation;
            default:
                throw new InvalidOperationException(
                    "Invalid release " + release);
        }
    }

    /// <summary>The Spitalliste's list version, "none" when unset.</summary>
    private static string SlVersionOf(Spitalliste sl)
    {
        // Both null and empty map to "none", which matches the field's default before any release
        // is set.
        return string.IsNullOrEmpty(sl.listversion) ? "none" : sl.listversion;
    }

    /// <summary>Loads the hospital alist from the embedded resource
    /// "grouper.hospitals.scm".</summary>
    private static string LoadHospitals()
    {
        using Stream? s =
            typeof(Grouper).Assembly.GetManifestResourceStream(
                "grouper.hospitals.scm");
        // Without the resource an empty hospital list is used instead of throwing.
        if (s is null)
            return "()"; // no hospitals
        using var r = new StreamReader(s, Encoding.UTF8);
        return r.ReadToEnd();
    }

    /// <summary>
    /// Loaded once for the whole type and passed to every MakeConfig; it is not part of the config
    /// cache key.
    /// </summary>
    private static readonly string HospitalsScm = LoadHospitals();
}
