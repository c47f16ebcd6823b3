/*
 * Exposes entries of the embedded resource set "dakoku.RAccess" as static read-only string
 * properties, one per key. Every property goes through the ResourceManager getter, which builds
 * one manager for this assembly on first use and reuses it afterwards. Each read also passes the
 * static culture field, so whatever Culture was last set to applies to all later reads from any
 * thread; while it is null, the manager uses the calling thread's UI culture. Only the manager is
 * cached here, so each property read does a fresh lookup by key.
 */
namespace dakoku {
    using System.Reflection;
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RAccess {
        
        /// <summary>
        /// Holds the one manager shared by every property. It stays null until the first read of
        /// ResourceManager and is never reset, so the base name and assembly fixed at that moment
        /// apply for the rest of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every lookup. It is null by default, which makes GetString fall back
        /// to the current thread's CurrentUICulture. Because the field is static, a value stored
        /// here affects every thread, not just the one that set it.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// All members are static, so an instance would carry no state and give a caller nothing to
        /// use. The attribute names analyzer rule CA1811 so that rule is not reported for this
        /// constructor.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RAccess() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // The reference check runs on every property read, but only the first read pays for
            // building the manager.
            get {
                // There is no lock, so two threads arriving at once may each build a manager. The
                // later assignment wins, and both objects read the same embedded resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded .resources name in this assembly, and
                    // satellite assemblies for other cultures are found from it. If no usable
                    // resources exist at all, GetString throws MissingManifestResourceException
                    // instead of returning null.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("dakoku.RAccess", typeof(RAccess).Assembly);
                    // Once the manager is stored, every later read skips the creation branch above
                    // and goes straight to the return.
                    resourceMan = temp;
                }
                // Callers can also use the returned manager directly with any key and culture, for
                // example GetString("ADD_USER", someCulture), which ignores the Culture property
                // for that one call.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   すべてのリソース参照に対して、現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns the shared override. Null here means no override is in force and
                // per-thread UI culture decides.
                return resourceCulture;
            }
            set {
                // The new value changes the text every property below returns, for all threads,
                // from the next read on. Setting null restores per-thread selection. Example:
                // after Culture = new CultureInfo("ja-JP"), a lookup tries ja-JP resources, then
                // ja, then the neutral resources embedded in this assembly.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Every property in this class follows one pattern: the literal key equals the property
        /// name, and the string comes back through GetString with the shared culture. Lookups are
        /// case-sensitive by default, so the key must match the .resx entry exactly.
        /// </summary>
        internal static string ADD_CALENDAR {
            get {
                // GetString returns null when the key is absent from every culture in the fallback
                // chain, so a missing entry reaches the caller as null, not as an exception. If
                // the entry exists but holds a non-string value, it throws
                // InvalidOperationException.
                return ResourceManager.GetString("ADD_CALENDAR", resourceCulture);
            }
        }
        
        /// <summary>
        /// Renaming this property does not rename the resource. The key literal and the .resx entry
        /// must change together, or reads start returning null.
        /// </summary>
        internal static string ADD_CALENDAR_MAIN {
            get {
                return ResourceManager.GetString("ADD_CALENDAR_MAIN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read performs a fresh lookup. If Culture changes between two reads of this
        /// property, the two reads can return different strings.
        /// </summary>
        internal static string ADD_CALENDAR_WORK {
            get {
                return ResourceManager.GetString("ADD_CALENDAR_WORK", resourceCulture);
            }
        }
        
        /// <summary>
        /// The stored text comes back unchanged. Any placeholders it may contain are not filled
        /// here; that is left to whoever reads it.
        /// </summary>
        internal static string ADD_DAKOKU {
            get {
                return ResourceManager.GetString("ADD_DAKOKU", resourceCulture);
            }
        }
        
        /// <summary>
        /// A null result from a missing key is passed on unchanged. Code that dereferences the
        /// value right away would fail at that point, not inside this getter.
        /// </summary>
        internal static string ADD_DEFAULT {
            get {
                return ResourceManager.GetString("ADD_DEFAULT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Being internal and static, this entry can be read only by code in the same assembly, and
        /// it needs no instance.
        /// </summary>
        internal static string ADD_GROUP {
            get {
                return ResourceManager.GetString("ADD_GROUP", resourceCulture);
            }
        }
        
        internal static string ADD_HIZUKE {
            get {
                return ResourceManager.GetString("ADD_HIZUKE", resourceCulture);
            }
        }
        
        /// <summary>
        /// ADD_HIZUKE_WORK_1 and ADD_HIZUKE_WORK_2 are separate keys. The digit is part of the key,
        /// so each resolves to its own entry and neither falls back to the other.
        /// </summary>
        internal static string ADD_HIZUKE_WORK_1 {
            get {
                return ResourceManager.GetString("ADD_HIZUKE_WORK_1", resourceCulture);
            }
        }
        
        internal static string ADD_HIZUKE_WORK_2 {
            get {
                return ResourceManager.GetString("ADD_HIZUKE_WORK_2", resourceCulture);
            }
        }
        
        internal static string ADD_KINMU_BASE {
            get {
                return ResourceManager.GetString("ADD_KINMU_BASE", resourceCulture);
            }
        }
        
        /// <summary>
        /// ADD_KINMU_DETAIL and ADD_KINMU_BASE are looked up independently. If one is missing from
        /// a culture, the other is unaffected.
        /// </summary>
        internal static string ADD_KINMU_DETAIL {
            get {
                return ResourceManager.GetString("ADD_KINMU_DETAIL", resourceCulture);
            }
        }
        
        internal static string ADD_KOKYU_BASE {
            get {
                return ResourceManager.GetString("ADD_KOKYU_BASE", resourceCulture);
            }
        }
        
        internal static string ADD_PROFILE {
            get {
                return ResourceManager.GetString("ADD_PROFILE", resourceCulture);
            }
        }
        
        internal static string ADD_SHIFT {
            get {
                return ResourceManager.GetString("ADD_SHIFT", resourceCulture);
            }
        }
        
        internal static string ADD_TOUKEI {
            get {
                return ResourceManager.GetString("ADD_TOUKEI", resourceCulture);
            }
        }
        
        internal static string ADD_USER {
            get {
                return ResourceManager.GetString("ADD_USER", resourceCulture);
            }
        }
        
        /// <summary>
        /// A property's position in this class has no effect on its lookup; only the key literal
        /// matters.
        /// </summary>
        internal static string CHK_ADMINDATA {
            get {
                return ResourceManager.GetString("CHK_ADMINDATA", resourceCulture);
            }
        }
        
        /// <summary>
        /// ClassName is an ordinary resource key. The value returned is whatever text the entry
        /// holds, not anything derived from this type's own name.
        /// </summary>
        internal static string ClassName {
            get {
                return ResourceManager.GetString("ClassName", resourceCulture);
            }
        }
        
        internal static string CLEAR_DAKOKU_UPD_FG {
            get {
                return ResourceManager.GetString("CLEAR_DAKOKU_UPD_FG", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing in this class chooses between ConnectString and ConnectString64. Each returns
        /// only its own entry, and the choice lies with the caller.
        /// </summary>
        internal static string ConnectString {
            get {
                return ResourceManager.GetString("ConnectString", resourceCulture);
            }
        }
        
        internal static string ConnectString64 {
            get {
                return ResourceManager.GetString("ConnectString64", resourceCulture);
            }
        }
        
        internal static string CREATE_T_KINTAI_LIST {
            get {
                return ResourceManager.GetString("CREATE_T_KINTAI_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key keeps the mixed casing shown. Because lookups are case-sensitive, a literal such
        /// as "DatabaseFileName" would not find this entry and would yield null.
        /// </summary>
        internal static string DataBasefileName {
            get {
                return ResourceManager.GetString("DataBasefileName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal is spelled letter for letter like the property name. Keep both identical
        /// to the .resx entry when editing, since a one-letter difference yields null.
        /// </summary>
        internal static string DEL_CAKENDAR_BY_ID {
            get {
                return ResourceManager.GetString("DEL_CAKENDAR_BY_ID", resourceCulture);
            }
        }
        
        internal static string DEL_CALENDAR_KOKYU {
            get {
                return ResourceManager.GetString("DEL_CALENDAR_KOKYU", resourceCulture);
            }
        }
        
        internal static string DEL_CALENDAR_WORK {
            get {
                return ResourceManager.GetString("DEL_CALENDAR_WORK", resourceCulture);
            }
        }
        
        internal static string DEL_DAKOKU {
            get {
                return ResourceManager.GetString("DEL_DAKOKU", resourceCulture);
            }
        }
        
        /// <summary>
        /// DEL_DAKOKU_TIME is matched as a whole name. A read of DEL_DAKOKU never returns this
        /// entry, and this read never returns that one.
        /// </summary>
        internal static string DEL_DAKOKU_TIME {
            get {
                return ResourceManager.GetString("DEL_DAKOKU_TIME", resourceCulture);
            }
        }
        
        internal static string DEL_DEFAULT_INFO {
            get {
                return ResourceManager.GetString("DEL_DEFAULT_INFO", resourceCulture);
            }
        }
        
        internal static string DEL_HIZUKE_WORK_1 {
            get {
                return ResourceManager.GetString("DEL_HIZUKE_WORK_1", resourceCulture);
            }
        }
        
        internal static string DEL_HIZUKE_WORK_2 {
            get {
                return ResourceManager.GetString("DEL_HIZUKE_WORK_2", resourceCulture);
            }
        }
        
        internal static string DEL_KINMU_BASE {
            get {
                return ResourceManager.GetString("DEL_KINMU_BASE", resourceCulture);
            }
        }
        
        internal static string DEL_KINMU_DETAIL {
            get {
                return ResourceManager.GetString("DEL_KINMU_DETAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// DEL_KINMU_DETAIL_ALL is distinct from DEL_KINMU_DETAIL. Lookup matches whole keys, never
        /// prefixes, so the plain key never returns the _ALL entry.
        /// </summary>
        internal static string DEL_KINMU_DETAIL_ALL {
            get {
                return ResourceManager.GetString("DEL_KINMU_DETAIL_ALL", resourceCulture);
            }
        }
        
        internal static string DEL_KINTAI_LIST {
            get {
                return ResourceManager.GetString("DEL_KINTAI_LIST", resourceCulture);
            }
        }
        
        internal static string DEL_KOKYU_BASE {
            get {
                return ResourceManager.GetString("DEL_KOKYU_BASE", resourceCulture);
            }
        }
        
        internal static string DEL_PROFILE {
            get {
                return ResourceManager.GetString("DEL_PROFILE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the other _ALL keys, DEL_PROFILE_ALL has its own .resx entry. Removing it makes
        /// this property return null even if DEL_PROFILE remains.
        /// </summary>
        internal static string DEL_PROFILE_ALL {
            get {
                return ResourceManager.GetString("DEL_PROFILE_ALL", resourceCulture);
            }
        }
        
        internal static string DEL_SHIFT {
            get {
                return ResourceManager.GetString("DEL_SHIFT", resourceCulture);
            }
        }
        
        internal static string DEL_SHIFT_ALL {
            get {
                return ResourceManager.GetString("DEL_SHIFT_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        /// DEL_SHIFT_SPAN, DEL_SHIFT_ALL and DEL_SHIFT are three separate entries. ResourceManager
        /// gives the shared prefix no meaning.
        /// </summary>
        internal static string DEL_SHIFT_SPAN {
            get {
                return ResourceManager.GetString("DEL_SHIFT_SPAN", resourceCulture);
            }
        }
        
        internal static string DEL_TOUKEI {
            get {
                return ResourceManager.GetString("DEL_TOUKEI", resourceCulture);
            }
        }
        
        internal static string DEL_YUKO_RECORD {
            get {
                return ResourceManager.GetString("DEL_YUKO_RECORD", resourceCulture);
            }
        }
        
        /// <summary>
        /// DELETE_GROUP and the DEL_ keys have no link as far as lookup goes. The prefix is just
        /// part of each key string.
        /// </summary>
        internal static string DELETE_GROUP {
            get {
                return ResourceManager.GetString("DELETE_GROUP", resourceCulture);
            }
        }
        
        internal static string DELETE_GROUP_PROFILE {
            get {
                return ResourceManager.GetString("DELETE_GROUP_PROFILE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digit belongs to the key, so the .resx must hold an entry named exactly
        /// DELETE_USER2.
        /// </summary>
        internal static string DELETE_USER2 {
            get {
                return ResourceManager.GetString("DELETE_USER2", resourceCulture);
            }
        }
        
        internal static string GET_ALL_GROUP {
            get {
                return ResourceManager.GetString("GET_ALL_GROUP", resourceCulture);
            }
        }
        
        internal static string GET_ALL_LICENSE_MSG {
            get {
                return ResourceManager.GetString("GET_ALL_LICENSE_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key must stay spelled as written here. The .resx entry carries the same spelling,
        /// and changing only one side breaks the lookup.
        /// </summary>
        internal static string GET_CALENDAR_BY_SPAN_DEFALUT {
            get {
                return ResourceManager.GetString("GET_CALENDAR_BY_SPAN_DEFALUT", resourceCulture);
            }
        }
        
        internal static string GET_CALENDAR_BY_SPAN_GROUP {
            get {
                return ResourceManager.GetString("GET_CALENDAR_BY_SPAN_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        /// GET_CALENDAR_BY_SPAN_USER, _GROUP and the key above are three independent entries. The
        /// caller picks which one to read.
        /// </summary>
        internal static string GET_CALENDAR_BY_SPAN_USER {
            get {
                return ResourceManager.GetString("GET_CALENDAR_BY_SPAN_USER", resourceCulture);
            }
        }
        
        internal static string GET_CALENDAR_D_LIST {
            get {
                return ResourceManager.GetString("GET_CALENDAR_D_LIST", resourceCulture);
            }
        }
        
        internal static string GET_CALENDAR_DETAIL {
            get {
                return ResourceManager.GetString("GET_CALENDAR_DETAIL", resourceCulture);
            }
        }
        
        internal static string GET_CALENDAR_DETAIL2 {
            get {
                return ResourceManager.GetString("GET_CALENDAR_DETAIL2", resourceCulture);
            }
        }
        
        /// <summary>
        /// GET_CALENDAR_DETAIL, GET_CALENDAR_DETAIL2 and GET_CALENDAR_DETAIL3 are separate entries.
        /// If DETAIL3 were missing, this read would return null, not the DETAIL entry.
        /// </summary>
        internal static string GET_CALENDAR_DETAIL3 {
            get {
                return ResourceManager.GetString("GET_CALENDAR_DETAIL3", resourceCulture);
            }
        }
        
        internal static string GET_CALENDAR_ID {
            get {
                return ResourceManager.GetString("GET_CALENDAR_ID", resourceCulture);
            }
        }
        
        internal static string GET_CALENDAR_MCW_LIST {
            get {
                return ResourceManager.GetString("GET_CALENDAR_MCW_LIST", resourceCulture);
            }
        }
        
        internal static string GET_CALENDAR_MD_LIST {
            get {
                return ResourceManager.GetString("GET_CALENDAR_MD_LIST", resourceCulture);
            }
        }
        
        internal static string GET_CALENDAR_W_LIST {
            get {
                return ResourceManager.GetString("GET_CALENDAR_W_LIST", resourceCulture);
            }
        }
        
        internal static string GET_CALENDAR_YM_LIST {
            get {
                return ResourceManager.GetString("GET_CALENDAR_YM_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// Culture fallback works per key. If a satellite for the current culture lacks this key
        /// but has others, this read still finds the entry in the neutral resources.
        /// </summary>
        internal static string GET_CALENDAR_YMD_LIST {
            get {
                return ResourceManager.GetString("GET_CALENDAR_YMD_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned text is fixed per culture. The getter takes no arguments, so any values a
        /// caller needs combined with it must be added after the read.
        /// </summary>
        internal static string GET_DAKOKU {
            get {
                return ResourceManager.GetString("GET_DAKOKU", resourceCulture);
            }
        }
        
        internal static string GET_DAKOKU_LIST {
            get {
                return ResourceManager.GetString("GET_DAKOKU_LIST", resourceCulture);
            }
        }
        
        internal static string GET_DAKOKU_LIST_SPAN {
            get {
                return ResourceManager.GetString("GET_DAKOKU_LIST_SPAN", resourceCulture);
            }
        }
        
        internal static string GET_DAKOKU_SPAN {
            get {
                return ResourceManager.GetString("GET_DAKOKU_SPAN", resourceCulture);
            }
        }
        
        /// <summary>
        /// GET_DAKOKU_TIME, GET_DAKOKU_SPAN and the LIST variants are all looked up by their full
        /// names. A shared stem gives no fallback between them.
        /// </summary>
        internal static string GET_DAKOKU_TIME {
            get {
                return ResourceManager.GetString("GET_DAKOKU_TIME", resourceCulture);
            }
        }
        
        internal static string GET_DEFAULT {
            get {
                return ResourceManager.GetString("GET_DEFAULT", resourceCulture);
            }
        }
        
        internal static string GET_DEFAULT_HOLIDAY {
            get {
                return ResourceManager.GetString("GET_DEFAULT_HOLIDAY", resourceCulture);
            }
        }
        
        /// <summary>
        /// GET_DEFAULT_INFO and DEL_DEFAULT_INFO differ only in prefix, yet they are unrelated
        /// entries that can be edited independently.
        /// </summary>
        internal static string GET_DEFAULT_INFO {
            get {
                return ResourceManager.GetString("GET_DEFAULT_INFO", resourceCulture);
            }
        }
        
        internal static string GET_DELGROUPUSER {
            get {
                return ResourceManager.GetString("GET_DELGROUPUSER", resourceCulture);
            }
        }
        
        internal static string GET_ENABLE_LICENSE {
            get {
                return ResourceManager.GetString("GET_ENABLE_LICENSE", resourceCulture);
            }
        }
        
        internal static string GET_FELICA_ID {
            get {
                return ResourceManager.GetString("GET_FELICA_ID", resourceCulture);
            }
        }
        
        internal static string GET_FREE_LICENSE {
            get {
                return ResourceManager.GetString("GET_FREE_LICENSE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each _MSG key is an ordinary entry. Nothing here formats it or ties it to the key
        /// without that suffix.
        /// </summary>
        internal static string GET_FREE_LICENSE_MSG {
            get {
                return ResourceManager.GetString("GET_FREE_LICENSE_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every property here, this returns a string. Interpreting the text is left entirely
        /// to the caller.
        /// </summary>
        internal static string GET_GROUP_COUNT {
            get {
                return ResourceManager.GetString("GET_GROUP_COUNT", resourceCulture);
            }
        }
        
        internal static string GET_GROUP_IDENTITY {
            get {
                return ResourceManager.GetString("GET_GROUP_IDENTITY", resourceCulture);
            }
        }
        
        internal static string GET_GROUP_INFO {
            get {
                return ResourceManager.GetString("GET_GROUP_INFO", resourceCulture);
            }
        }
        
        internal static string GET_GROUP_LIST {
            get {
                return ResourceManager.GetString("GET_GROUP_LIST", resourceCulture);
            }
        }
        
        internal static string GET_GROUP_MAXORDER {
            get {
                return ResourceManager.GetString("GET_GROUP_MAXORDER", resourceCulture);
            }
        }
        
        internal static string GET_GROUP_PROFILE {
            get {
                return ResourceManager.GetString("GET_GROUP_PROFILE", resourceCulture);
            }
        }
        
        internal static string GET_GROUPNAME {
            get {
                return ResourceManager.GetString("GET_GROUPNAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// GET_GROUPNO and GET_GROUPNAME are separate keys, each needing its own .resx entry.
        /// </summary>
        internal static string GET_GROUPNO {
            get {
                return ResourceManager.GetString("GET_GROUPNO", resourceCulture);
            }
        }
        
        internal static string GET_HIZUKE {
            get {
                return ResourceManager.GetString("GET_HIZUKE", resourceCulture);
            }
        }
        
        internal static string GET_HOLIDAY_EVERY_WEEK {
            get {
                return ResourceManager.GetString("GET_HOLIDAY_EVERY_WEEK", resourceCulture);
            }
        }
        
        internal static string GET_IDENTITY {
            get {
                return ResourceManager.GetString("GET_IDENTITY", resourceCulture);
            }
        }
        
        internal static string GET_KINMU_BASE {
            get {
                return ResourceManager.GetString("GET_KINMU_BASE", resourceCulture);
            }
        }
        
        internal static string GET_KINMU_BASE_ALL {
            get {
                return ResourceManager.GetString("GET_KINMU_BASE_ALL", resourceCulture);
            }
        }
        
        internal static string GET_KINMU_DEFAULT {
            get {
                return ResourceManager.GetString("GET_KINMU_DEFAULT", resourceCulture);
            }
        }
        
        internal static string GET_KINMU_DETAIL_LIST {
            get {
                return ResourceManager.GetString("GET_KINMU_DETAIL_LIST", resourceCulture);
            }
        }
        
        internal static string GET_KINMU_DETAIL1 {
            get {
                return ResourceManager.GetString("GET_KINMU_DETAIL1", resourceCulture);
            }
        }
        
        internal static string GET_KINMU_DETAIL2 {
            get {
                return ResourceManager.GetString("GET_KINMU_DETAIL2", resourceCulture);
            }
        }
        
        /// <summary>
        /// GET_KINMU_DETAIL1 through GET_KINMU_DETAIL3 are three keys that differ only in the final
        /// digit. Each returns its own text.
        /// </summary>
        internal static string GET_KINMU_DETAIL3 {
            get {
                return ResourceManager.GetString("GET_KINMU_DETAIL3", resourceCulture);
            }
        }
        
        internal static string GET_KINMU_GROUP {
            get {
                return ResourceManager.GetString("GET_KINMU_GROUP", resourceCulture);
            }
        }
        
        internal static string GET_KINMU_USER {
            get {
                return ResourceManager.GetString("GET_KINMU_USER", resourceCulture);
            }
        }
        
        internal static string GET_KOKYU_BASE_ID {
            get {
                return ResourceManager.GetString("GET_KOKYU_BASE_ID", resourceCulture);
            }
        }
        
        internal static string GET_KYUKEI_LIST {
            get {
                return ResourceManager.GetString("GET_KYUKEI_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reads never modify the resources. Calling this getter repeatedly returns the same text
        /// as long as Culture and the deployed resources stay unchanged.
        /// </summary>
        internal static string GET_LAST_DAKOKU {
            get {
                return ResourceManager.GetString("GET_LAST_DAKOKU", resourceCulture);
            }
        }
        
        internal static string GET_LICENSE_HELPINFO {
            get {
                return ResourceManager.GetString("GET_LICENSE_HELPINFO", resourceCulture);
            }
        }
        
        internal static string GET_MEISYO {
            get {
                return ResourceManager.GetString("GET_MEISYO", resourceCulture);
            }
        }
        
        internal static string GET_MY_HOLIDAY {
            get {
                return ResourceManager.GetString("GET_MY_HOLIDAY", resourceCulture);
            }
        }
        
        internal static string GET_NOREG_LICENSE {
            get {
                return ResourceManager.GetString("GET_NOREG_LICENSE", resourceCulture);
            }
        }
        
        internal static string GET_NOSTART_LICENSE {
            get {
                return ResourceManager.GetString("GET_NOSTART_LICENSE", resourceCulture);
            }
        }
        
        internal static string GET_PLAY_DEFAULTSOUND {
            get {
                return ResourceManager.GetString("GET_PLAY_DEFAULTSOUND", resourceCulture);
            }
        }
        
        internal static string GET_PLAY_GROUPSOUND {
            get {
                return ResourceManager.GetString("GET_PLAY_GROUPSOUND", resourceCulture);
            }
        }
        
        /// <summary>
        /// GET_PLAY_SOUND, GET_PLAY_GROUPSOUND and GET_PLAY_DEFAULTSOUND are separate keys. Each
        /// returns only its own entry, with no fallback among them.
        /// </summary>
        internal static string GET_PLAY_SOUND {
            get {
                return ResourceManager.GetString("GET_PLAY_SOUND", resourceCulture);
            }
        }
        
        internal static string GET_PROFILE {
            get {
                return ResourceManager.GetString("GET_PROFILE", resourceCulture);
            }
        }
        
        internal static string GET_PROFILE_USER {
            get {
                return ResourceManager.GetString("GET_PROFILE_USER", resourceCulture);
            }
        }
        
        internal static string GET_SHIFT {
            get {
                return ResourceManager.GetString("GET_SHIFT", resourceCulture);
            }
        }
        
        internal static string GET_SHIFT_BY_DATETIME {
            get {
                return ResourceManager.GetString("GET_SHIFT_BY_DATETIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// GET_SHIFT_BY_DUPLICATE and GET_SHIFT_BY_DATETIME share a stem but resolve independently.
        /// </summary>
        internal static string GET_SHIFT_BY_DUPLICATE {
            get {
                return ResourceManager.GetString("GET_SHIFT_BY_DUPLICATE", resourceCulture);
            }
        }
        
        internal static string GET_SHIFT_LOWER {
            get {
                return ResourceManager.GetString("GET_SHIFT_LOWER", resourceCulture);
            }
        }
        
        /// <summary>
        /// GET_SHIFT_UPPER and GET_SHIFT_LOWER are distinct keys, so editing the text of one leaves
        /// the other unchanged.
        /// </summary>
        internal static string GET_SHIFT_UPPER {
            get {
                return ResourceManager.GetString("GET_SHIFT_UPPER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key contains MINMAX as written. A case-sensitive lookup of "GET_SYSTEM_MinMax_DATE"
        /// would find nothing.
        /// </summary>
        internal static string GET_SYSTEM_MINMAX_DATE {
            get {
                return ResourceManager.GetString("GET_SYSTEM_MINMAX_DATE", resourceCulture);
            }
        }
        
        internal static string GET_TAISEI {
            get {
                return ResourceManager.GetString("GET_TAISEI", resourceCulture);
            }
        }
        
        internal static string GET_TARGET_BY_ALL {
            get {
                return ResourceManager.GetString("GET_TARGET_BY_ALL", resourceCulture);
            }
        }
        
        internal static string GET_TARGET_BY_GROUP {
            get {
                return ResourceManager.GetString("GET_TARGET_BY_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        /// GET_TARGET_BY_USER, _GROUP and _ALL form three independent entries. Missing any one
        /// makes only its own property return null.
        /// </summary>
        internal static string GET_TARGET_BY_USER {
            get {
                return ResourceManager.GetString("GET_TARGET_BY_USER", resourceCulture);
            }
        }
        
        internal static string GET_TOUKEI {
            get {
                return ResourceManager.GetString("GET_TOUKEI", resourceCulture);
            }
        }
        
        internal static string GET_TOUKEI_LST {
            get {
                return ResourceManager.GetString("GET_TOUKEI_LST", resourceCulture);
            }
        }
        
        internal static string GET_TOUKEI_MSG {
            get {
                return ResourceManager.GetString("GET_TOUKEI_MSG", resourceCulture);
            }
        }
        
        internal static string GET_USER_COUNT {
            get {
                return ResourceManager.GetString("GET_USER_COUNT", resourceCulture);
            }
        }
        
        internal static string GET_USER_INFO_IDM {
            get {
                return ResourceManager.GetString("GET_USER_INFO_IDM", resourceCulture);
            }
        }
        
        /// <summary>
        /// GET_USER_INFO_IDM_ALL is distinct from GET_USER_INFO_IDM. Whole-key matching means
        /// neither read returns the other's text.
        /// </summary>
        internal static string GET_USER_INFO_IDM_ALL {
            get {
                return ResourceManager.GetString("GET_USER_INFO_IDM_ALL", resourceCulture);
            }
        }
        
        internal static string GET_USER_INFO_UID {
            get {
                return ResourceManager.GetString("GET_USER_INFO_UID", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is spelled exactly as the property name, and the .resx entry must use that same
        /// spelling for the lookup to succeed.
        /// </summary>
        internal static string GET_USER_KINTA_LIST {
            get {
                return ResourceManager.GetString("GET_USER_KINTA_LIST", resourceCulture);
            }
        }
        
        internal static string GET_USER_LAST_INFO {
            get {
                return ResourceManager.GetString("GET_USER_LAST_INFO", resourceCulture);
            }
        }
        
        internal static string GET_USER_LIST {
            get {
                return ResourceManager.GetString("GET_USER_LIST", resourceCulture);
            }
        }
        
        internal static string GET_USER_LIST_ALL {
            get {
                return ResourceManager.GetString("GET_USER_LIST_ALL", resourceCulture);
            }
        }
        
        internal static string GET_USER_LIST_GROUP {
            get {
                return ResourceManager.GetString("GET_USER_LIST_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        /// GET_USER_LIST_KOJIN joins the other GET_USER_LIST keys as a separate entry. The suffix
        /// is part of the key and is not split off.
        /// </summary>
        internal static string GET_USER_LIST_KOJIN {
            get {
                return ResourceManager.GetString("GET_USER_LIST_KOJIN", resourceCulture);
            }
        }
        
        internal static string GET_USER_PROFILE_TYPE {
            get {
                return ResourceManager.GetString("GET_USER_PROFILE_TYPE", resourceCulture);
            }
        }
        
        internal static string GET_WARNING_LICENSE_MSG {
            get {
                return ResourceManager.GetString("GET_WARNING_LICENSE_MSG", resourceCulture);
            }
        }
        
        internal static string GET_YUKO_KINMU_SHIFT {
            get {
                return ResourceManager.GetString("GET_YUKO_KINMU_SHIFT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys with the IKOU_ prefix are read from the same resource set and culture as all the
        /// others. ResourceManager treats the prefix as no separate group.
        /// </summary>
        internal static string IKOU_ADD_DAKOKU {
            get {
                return ResourceManager.GetString("IKOU_ADD_DAKOKU", resourceCulture);
            }
        }
        
        internal static string IKOU_ADD_DEFAULT {
            get {
                return ResourceManager.GetString("IKOU_ADD_DEFAULT", resourceCulture);
            }
        }
        
        internal static string IKOU_ADD_DELUSER {
            get {
                return ResourceManager.GetString("IKOU_ADD_DELUSER", resourceCulture);
            }
        }
        
        internal static string IKOU_ADD_GROUP {
            get {
                return ResourceManager.GetString("IKOU_ADD_GROUP", resourceCulture);
            }
        }
        
        internal static string IKOU_ADD_KINMU_BASE {
            get {
                return ResourceManager.GetString("IKOU_ADD_KINMU_BASE", resourceCulture);
            }
        }
        
        internal static string IKOU_ADD_KINMU_DETAIL {
            get {
                return ResourceManager.GetString("IKOU_ADD_KINMU_DETAIL", resourceCulture);
            }
        }
        
        internal static string IKOU_ADD_KYUKEI_BASE {
            get {
                return ResourceManager.GetString("IKOU_ADD_KYUKEI_BASE", resourceCulture);
            }
        }
        
        internal static string IKOU_ADD_PROFILE {
            get {
                return ResourceManager.GetString("IKOU_ADD_PROFILE", resourceCulture);
            }
        }
        
        internal static string IKOU_ADD_TAISEI {
            get {
                return ResourceManager.GetString("IKOU_ADD_TAISEI", resourceCulture);
            }
        }
        
        internal static string IKOU_ADD_TAISEI_DETAIL {
            get {
                return ResourceManager.GetString("IKOU_ADD_TAISEI_DETAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// IKOU_ADD_USER and ADD_USER are different keys. Neither serves as a fallback for the
        /// other, even though one name contains the other.
        /// </summary>
        internal static string IKOU_ADD_USER {
            get {
                return ResourceManager.GetString("IKOU_ADD_USER", resourceCulture);
            }
        }
        
        internal static string IKOU_GET_DEFAULT {
            get {
                return ResourceManager.GetString("IKOU_GET_DEFAULT", resourceCulture);
            }
        }
        
        internal static string IKOU_GET_GROUP {
            get {
                return ResourceManager.GetString("IKOU_GET_GROUP", resourceCulture);
            }
        }
        
        internal static string IKOU_GET_GROUPNAME {
            get {
                return ResourceManager.GetString("IKOU_GET_GROUPNAME", resourceCulture);
            }
        }
        
        internal static string IKOU_GET_NEWGROUP {
            get {
                return ResourceManager.GetString("IKOU_GET_NEWGROUP", resourceCulture);
            }
        }
        
        internal static string IKOU_GET_SYUTTAIKIN {
            get {
                return ResourceManager.GetString("IKOU_GET_SYUTTAIKIN", resourceCulture);
            }
        }
        
        internal static string IKOU_GET_TAISEI_ID {
            get {
                return ResourceManager.GetString("IKOU_GET_TAISEI_ID", resourceCulture);
            }
        }
        
        internal static string IKOU_GET_USER {
            get {
                return ResourceManager.GetString("IKOU_GET_USER", resourceCulture);
            }
        }
        
        internal static string IKOU_GET_USERID {
            get {
                return ResourceManager.GetString("IKOU_GET_USERID", resourceCulture);
            }
        }
        
        internal static string IKOU_GET_USERNAME {
            get {
                return ResourceManager.GetString("IKOU_GET_USERNAME", resourceCulture);
            }
        }
        
        internal static string IKOU_PATCH_1 {
            get {
                return ResourceManager.GetString("IKOU_PATCH_1", resourceCulture);
            }
        }
        
        internal static string IKOU_PATCH_2 {
            get {
                return ResourceManager.GetString("IKOU_PATCH_2", resourceCulture);
            }
        }
        
        internal static string IKOU_PATCH_3 {
            get {
                return ResourceManager.GetString("IKOU_PATCH_3", resourceCulture);
            }
        }
        
        /// <summary>
        /// IKOU_PATCH_COUNT is its own entry, alongside IKOU_PATCH_1 to IKOU_PATCH_3. Its text is
        /// returned as a string like every other value here.
        /// </summary>
        internal static string IKOU_PATCH_COUNT {
            get {
                return ResourceManager.GetString("IKOU_PATCH_COUNT", resourceCulture);
            }
        }
        
        internal static string IKOU_UPDATE_LICENSE {
            get {
                return ResourceManager.GetString("IKOU_UPDATE_LICENSE", resourceCulture);
            }
        }
        
        /// <summary>
        /// IKOU_UPDATE_MEISYO and UPDATE_MEISYO are distinct entries, so editing one leaves the
        /// other unchanged.
        /// </summary>
        internal static string IKOU_UPDATE_MEISYO {
            get {
                return ResourceManager.GetString("IKOU_UPDATE_MEISYO", resourceCulture);
            }
        }
        
        internal static string IKOU_UPDATE_TAISEI {
            get {
                return ResourceManager.GetString("IKOU_UPDATE_TAISEI", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like DataBasefileName, this key is matched case-sensitively, so its casing must match
        /// the .resx entry.
        /// </summary>
        internal static string MasterfileName {
            get {
                return ResourceManager.GetString("MasterfileName", resourceCulture);
            }
        }
        
        internal static string UPDATE_CALENDAR {
            get {
                return ResourceManager.GetString("UPDATE_CALENDAR", resourceCulture);
            }
        }
        
        /// <summary>
        /// UPDATE_CALENDAR_FOR_DEL and UPDATE_CALENDAR are looked up separately, and each may be
        /// localized differently.
        /// </summary>
        internal static string UPDATE_CALENDAR_FOR_DEL {
            get {
                return ResourceManager.GetString("UPDATE_CALENDAR_FOR_DEL", resourceCulture);
            }
        }
        
        internal static string UPDATE_DAKOKU {
            get {
                return ResourceManager.GetString("UPDATE_DAKOKU", resourceCulture);
            }
        }
        
        internal static string UPDATE_DAKOKU_TIME {
            get {
                return ResourceManager.GetString("UPDATE_DAKOKU_TIME", resourceCulture);
            }
        }
        
        internal static string UPDATE_DEFAULT {
            get {
                return ResourceManager.GetString("UPDATE_DEFAULT", resourceCulture);
            }
        }
        
        internal static string UPDATE_GROUP_NAME {
            get {
                return ResourceManager.GetString("UPDATE_GROUP_NAME", resourceCulture);
            }
        }
        
        internal static string UPDATE_GROUPORDER {
            get {
                return ResourceManager.GetString("UPDATE_GROUPORDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// UPDATE_INIT_LICENSE, UPDATE_LICENSE and UPDATE_REGIST_LICENSE are three keys. The shared
        /// LICENSE suffix gives no fallback between them.
        /// </summary>
        internal static string UPDATE_INIT_LICENSE {
            get {
                return ResourceManager.GetString("UPDATE_INIT_LICENSE", resourceCulture);
            }
        }
        
        internal static string UPDATE_KINMU_BASE {
            get {
                return ResourceManager.GetString("UPDATE_KINMU_BASE", resourceCulture);
            }
        }
        
        internal static string UPDATE_KINMU_DETAIL {
            get {
                return ResourceManager.GetString("UPDATE_KINMU_DETAIL", resourceCulture);
            }
        }
        
        internal static string UPDATE_KINTAI_KYUKEI {
            get {
                return ResourceManager.GetString("UPDATE_KINTAI_KYUKEI", resourceCulture);
            }
        }
        
        internal static string UPDATE_KINTAI_SYUKIN_FIRST {
            get {
                return ResourceManager.GetString("UPDATE_KINTAI_SYUKIN_FIRST", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FIRST and SECOND keys are independent entries. Nothing here orders or links them;
        /// any sequence of use lies with the caller.
        /// </summary>
        internal static string UPDATE_KINTAI_SYUKIN_SECOND {
            get {
                return ResourceManager.GetString("UPDATE_KINTAI_SYUKIN_SECOND", resourceCulture);
            }
        }
        
        internal static string UPDATE_KINTAI_TAIKIN {
            get {
                return ResourceManager.GetString("UPDATE_KINTAI_TAIKIN", resourceCulture);
            }
        }
        
        internal static string UPDATE_LICENSE {
            get {
                return ResourceManager.GetString("UPDATE_LICENSE", resourceCulture);
            }
        }
        
        internal static string UPDATE_MEISYO {
            get {
                return ResourceManager.GetString("UPDATE_MEISYO", resourceCulture);
            }
        }
        
        internal static string UPDATE_PROFILE {
            get {
                return ResourceManager.GetString("UPDATE_PROFILE", resourceCulture);
            }
        }
        
        internal static string UPDATE_REGIST_LICENSE {
            get {
                return ResourceManager.GetString("UPDATE_REGIST_LICENSE", resourceCulture);
            }
        }
        
        internal static string UPDATE_SHIFT {
            get {
                return ResourceManager.GetString("UPDATE_SHIFT", resourceCulture);
            }
        }
        
        internal static string UPDATE_TOUKEI {
            get {
                return ResourceManager.GetString("UPDATE_TOUKEI", resourceCulture);
            }
        }
        
        internal static string UPDATE_USER {
            get {
                return ResourceManager.GetString("UPDATE_USER", resourceCulture);
            }
        }
        
        /// <summary>
        /// UPDATE_USER_DEL_FG, UPDATE_USER_ORDERID and UPDATE_USER are separate entries, each
        /// returned only by its own property.
        /// </summary>
        internal static string UPDATE_USER_DEL_FG {
            get {
                return ResourceManager.GetString("UPDATE_USER_DEL_FG", resourceCulture);
            }
        }
        
        internal static string UPDATE_USER_ORDERID {
            get {
                return ResourceManager.GetString("UPDATE_USER_ORDERID", resourceCulture);
            }
        }
        
        internal static string UPDATE_USERS_GROUPINFO {
            get {
                return ResourceManager.GetString("UPDATE_USERS_GROUPINFO", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last key exposed by name. A new .resx entry needs its own property to be reached this
        /// way, although ResourceManager.GetString with the literal key reaches it without one.
        /// </summary>
        internal static string UPDATE_WARNING_DATE {
            get {
                return ResourceManager.GetString("UPDATE_WARNING_DATE", resourceCulture);
            }
        }
    }
}
