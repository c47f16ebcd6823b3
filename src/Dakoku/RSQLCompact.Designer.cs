namespace dakoku {
   [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
   [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
   [System.Diagnostics.DebuggerNonUserCodeAttribute()]
   internal class RSQLCompact {
      
      private static global::System.Resources.ResourceManager resourceMan;
      
      private static global::System.Globalization.CultureInfo resourceCulture;
      
      [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
      internal RSQLCompact() {
      }
      
      [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      internal static global::System.Resources.ResourceManager ResourceManager {
         get {
            if (object.ReferenceEquals(resourceMan, null)) {
               global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("dakoku.RSQLCompact", typeof(RSQLCompact).Assembly);
               resourceMan = temp;
            }
            return resourceMan;
         }
      }
      
      [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      internal static global::System.Globalization.CultureInfo Culture {
         get {
            return resourceCulture;
         }
         set {
            resourceCulture = value;
         }
      }
      
      internal static string ADD_DAKOKU {
         get {
            return ResourceManager.GetString("ADD_DAKOKU", resourceCulture);
         }
      }
      
      internal static string ADD_DEFAULT {
         get {
            return ResourceManager.GetString("ADD_DEFAULT", resourceCulture);
         }
      }
      
      internal static string ADD_DELUSER {
         get {
            return ResourceManager.GetString("ADD_DELUSER", resourceCulture);
         }
      }
      
      internal static string ADD_GROUP {
         get {
            return ResourceManager.GetString("ADD_GROUP", resourceCulture);
         }
      }
      
      internal static string ADD_KYUKEI_BASE {
         get {
            return ResourceManager.GetString("ADD_KYUKEI_BASE", resourceCulture);
         }
      }
      
      internal static string ADD_PROFILE {
         get {
            return ResourceManager.GetString("ADD_PROFILE", resourceCulture);
         }
      }
      
      internal static string ADD_TAISEI {
         get {
            return ResourceManager.GetString("ADD_TAISEI", resourceCulture);
         }
      }
      
      internal static string ADD_TAISEI_DETAIL {
         get {
            return ResourceManager.GetString("ADD_TAISEI_DETAIL", resourceCulture);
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
      
      internal static string ClassName {
         get {
            return ResourceManager.GetString("ClassName", resourceCulture);
         }
      }
      
      internal static string ConnectString {
         get {
            return ResourceManager.GetString("ConnectString", resourceCulture);
         }
      }
      
      internal static string DataBasefileName {
         get {
            return ResourceManager.GetString("DataBasefileName", resourceCulture);
         }
      }
      
      internal static string DEL_DAKOKU {
         get {
            return ResourceManager.GetString("DEL_DAKOKU", resourceCulture);
         }
      }
      
      internal static string DEL_DAKOKU_TIME {
         get {
            return ResourceManager.GetString("DEL_DAKOKU_TIME", resourceCulture);
         }
      }
      
      internal static string DEL_TOUKEI {
         get {
            return ResourceManager.GetString("DEL_TOUKEI", resourceCulture);
         }
      }
      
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
      
      internal static string DELETE_USER {
         get {
            return ResourceManager.GetString("DELETE_USER", resourceCulture);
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
      
      internal static string GET_DEFAULT {
         get {
            return ResourceManager.GetString("GET_DEFAULT", resourceCulture);
         }
      }
      
      internal static string GET_DEFAULT2 {
         get {
            return ResourceManager.GetString("GET_DEFAULT2", resourceCulture);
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
      
      internal static string GET_FREE_LICENSE_MSG {
         get {
            return ResourceManager.GetString("GET_FREE_LICENSE_MSG", resourceCulture);
         }
      }
      
      internal static string GET_GROUP {
         get {
            return ResourceManager.GetString("GET_GROUP", resourceCulture);
         }
      }
      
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
      
      internal static string GET_GROUPNAME {
         get {
            return ResourceManager.GetString("GET_GROUPNAME", resourceCulture);
         }
      }
      
      internal static string GET_GROUPNO {
         get {
            return ResourceManager.GetString("GET_GROUPNO", resourceCulture);
         }
      }
      
      internal static string GET_IDENTITY {
         get {
            return ResourceManager.GetString("GET_IDENTITY", resourceCulture);
         }
      }
      
      internal static string GET_KYUKEI_TIME {
         get {
            return ResourceManager.GetString("GET_KYUKEI_TIME", resourceCulture);
         }
      }
      
      internal static string GET_LAST_DAKOKU {
         get {
            return ResourceManager.GetString("GET_LAST_DAKOKU", resourceCulture);
         }
      }
      
      internal static string GET_LICENSE {
         get {
            return ResourceManager.GetString("GET_LICENSE", resourceCulture);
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
      
      internal static string GET_MUKO_KYUKEI {
         get {
            return ResourceManager.GetString("GET_MUKO_KYUKEI", resourceCulture);
         }
      }
      
      internal static string GET_NEWGROUP {
         get {
            return ResourceManager.GetString("GET_NEWGROUP", resourceCulture);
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
      
      internal static string GET_PROFILE2 {
         get {
            return ResourceManager.GetString("GET_PROFILE2", resourceCulture);
         }
      }
      
      internal static string GET_SYUTTAIKIN {
         get {
            return ResourceManager.GetString("GET_SYUTTAIKIN", resourceCulture);
         }
      }
      
      internal static string GET_TAISEI_ID {
         get {
            return ResourceManager.GetString("GET_TAISEI_ID", resourceCulture);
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
      
      internal static string GET_USER {
         get {
            return ResourceManager.GetString("GET_USER", resourceCulture);
         }
      }
      
      internal static string GET_USER_COUNT {
         get {
            return ResourceManager.GetString("GET_USER_COUNT", resourceCulture);
         }
      }
      
      internal static string GET_USER_ID {
         get {
            return ResourceManager.GetString("GET_USER_ID", resourceCulture);
         }
      }
      
      internal static string GET_USER_INFO {
         get {
            return ResourceManager.GetString("GET_USER_INFO", resourceCulture);
         }
      }
      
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
      
      internal static string GET_USERID {
         get {
            return ResourceManager.GetString("GET_USERID", resourceCulture);
         }
      }
      
      internal static string GET_WARNING_LICENSE_MSG {
         get {
            return ResourceManager.GetString("GET_WARNING_LICENSE_MSG", resourceCulture);
         }
      }
      
      internal static string GET_YUKO_KYUKEI {
         get {
            return ResourceManager.GetString("GET_YUKO_KYUKEI", resourceCulture);
         }
      }
      
      internal static string MasterfileName {
         get {
            return ResourceManager.GetString("MasterfileName", resourceCulture);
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
      
      internal static string UPDATE_INIT_LICENSE {
         get {
            return ResourceManager.GetString("UPDATE_INIT_LICENSE", resourceCulture);
         }
      }
      
      internal static string UPDATE_LICENSE {
         get {
            return ResourceManager.GetString("UPDATE_LICENSE", resourceCulture);
         }
      }
      
      internal static string UPDATE_REGIST_LICENSE {
         get {
            return ResourceManager.GetString("UPDATE_REGIST_LICENSE", resourceCulture);
         }
      }
      
      internal static string UPDATE_TAISEI {
         get {
            return ResourceManager.GetString("UPDATE_TAISEI", resourceCulture);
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
      
      internal static string UPDATE_USERS_GROUPINFO {
         get {
            return ResourceManager.GetString("UPDATE_USERS_GROUPINFO", resourceCulture);
         }
      }
      
      internal static string UPDATE_WARNING_DATE {
         get {
            return ResourceManager.GetString("UPDATE_WARNING_DATE", resourceCulture);
         }
      }
   }
}
