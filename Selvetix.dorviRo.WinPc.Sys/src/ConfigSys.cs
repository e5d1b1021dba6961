/*
 * Holds application settings in two cached name-value collections, one for client-wide settings
 * and one for the current user's settings, both loaded lazily through ConfigDao. Each typed
 * property passes a key, a default and a flag choosing the collection to GetString or SetValue.
 * GetString writes the default to the database and the cache the first time a missing key is read,
 * so reading a setting also persists it. SetValue updates the database and then the cache for a
 * known key, and inserts an unknown key through GetString. LoadClientConfig and LoadUserConfig
 * replace the caches, and LoadUserConfig also clears the cached database password so it is read
 * again for the new account.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Data;
using System.Data.Common;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.DBAccess;
using System.Web;

namespace Selvetix.dorviRo.WinPc.Sys {
	/// <summary>
	/// 应用程序设置系统
	/// </summary>
	public sealed class ConfigSys {

		#region 全局配置键

		/// <summary>应用程序版本</summary>
		private static string appVer;

		/// <summary>应用程序版本</summary>
		public static string AppVer { 
			get { return appVer; } 
			set { appVer = value; } 
		}		
        
		#endregion

		#region 本地配置键

        /// <summary>
        /// Both stay null until first use through their getters or until LoadClientConfig or
        /// LoadUserConfig assigns them.
        /// </summary>
        private static NameValueCollection mClientConfig;
	    private static NameValueCollection mUserConfig;

        /// <summary>
        /// Builds a throwaway ConfigSys instance only to call GetClientConfig, because the loader
        /// is an instance method while this cache is static.
        /// </summary>
        private static NameValueCollection MClientConfig {
            get {
                if (mClientConfig == null)
                    mClientConfig = new ConfigSys().GetClientConfig();
                return mClientConfig;
            }
        }

        private static NameValueCollection MUserConfig {
            get {
                if (mUserConfig == null)
                    mUserConfig = new ConfigSys().GetUserConfig();
                return mUserConfig;
            }
        }

		/// <summary>上次同步时间</summary>
		private const string LastSyncTimeKey = "LastSyncTime";

		/// <summary>服务器同步时间</summary>
		private const string ServerSyncTimeKey = "ServerSyncTime";
	
		/// <summary>导航栏树状态</summary>
		private const string NavTreeStatusKey = "NavTreeStatus";

		/// <summary>默认视图参数键</summary>
		private const string DefListViewParamKey = "DefViewFactor";

		/// <summary>默认事件排序指定</summary>
		private const string DefOrderKey = "DefOrder";

		/// <summary>事件游临近下次事件检测日期</summary>
		private const string BuildEventNextDateKey = "BuildEventNextDate";

		/// <summary>时区</summary>
		private const string TimeZoneKey = "TimeZone";

		/// <summary>桌面事件窗记录键</summary>
		private const string DeskWinsKey = "DeskWins";

		/// <summary>登录邮箱</summary>
		public const string UserEmailKey = "UserEmail";

		/// <summary>登录密码</summary>
		public const string UserPwKey = "UserPw";

		/// <summary>服务允许用法结束日期.</summary>
		public const string EndDateKey = "EndDate";

		/// <summary>自动登录.</summary>
		private const string AutoLoginKey = "AutoLogin";

		/// <summary>工具条按钮</summary>
		private const string ToolBtnsKey = "ToolBtns";

		/// <summary>
		/// 最后附件下载日期。
		/// </summary>
		private const string KEY_AnnexLastDownloadTime = "annexLastDownloadTime";

		/// <summary>
		/// 事件树展开字符串。
		/// </summary>
		private const string ThingTreeExplandStrKey = "ThingTreeExplandStr";

		/// <summary>
		/// 事件树展开状态。
		/// </summary>
		private const string ThingTreeStatusKey = "ThingTreeStatus";

		/// <summary>
		/// 事件回顾有时间树的状态。
		/// </summary>
		private const string KEY_REVIEW_TAG_TREE_STATUS = "ReviewTagTreeViewStatus";

		/// <summary>
		/// 单选事件回顾。
		/// </summary>
		private const string KEY_REVIEW_SINGLE = "ReviewSingle";

		/// <summary>
		/// 多选回顾时操作项。
		/// </summary>
		private const string KEY_REVIEW_OP = "ReviewOP";

		/// <summary>
		/// 回顾有时间或标签树的选中项ID。
		/// </summary>
		private const string KEY_REVIEW_CHECKED_ID = "ReviewCheckId"; 

		/// <summary>
		/// 事件回顾中事件排序。
		/// </summary>
		private const string KEY_REVIEW_ORDER = "ReviewThingsOrder"; 

		/// <summary>
		/// 事件回顾选择字段。
		/// </summary>
		private const string KEY_REVIEW_SELECT_TIME_FIELD		= "ReviewSelectTimeField";

        /// <summary>
        /// 上次附件检测日期。
        /// </summary>
        private const string AddAnnexDateKey = "AddAnnexDate";

		/// <summary>
		/// 默认邮件ID
		/// </summary>
		private const string DefFolderIdKey = "DefFolderId"; 
 
		/// <summary>
		/// 一周从哪一天开始。
		/// </summary>
		private const string WeekOneKey = "WeekOne";

		/// <summary>
		/// 个人数据库密码。
		/// </summary>
		private const string KEY_ENTRY_PW = "entryPw";

		/// <summary>
		/// <para>SMTP服务器地址</para>
		/// </summary>
		private const string ST_SERVER_K = "SmtpServer";

		/// <summary>
		/// <para>SMTP服务器端口</para>
		/// </summary>
		private const string ST_PORT_K = "SmtpPort";

		/// <summary>
		/// <para>SMTP服务器是否启用SSL</para>
		/// </summary>
		private const string ST_ISSSL_K = "SmtpIsSSL";

		/// <summary>
		/// <para>发件人email</para>
		/// </summary>
		private const string ST_EMAIL_K = "SmtpEmail";

		/// <summary>
		/// <para>发件人显示名称</para>
		/// </summary>
		private const string ST_DISNAME_K = "SmtpDisName";

		/// <summary>
		/// <para>SMTP服务器是否需要身份验证</para>
		/// </summary>
		private const string ST_VERIFY_K = "SmtpIsVerify";

		/// <summary>
		/// <para>登录SMTP服务器的用户名</para>
		/// </summary>
		private const string ST_LOGON_NAME_K = "SmtpLogonName";

		/// <summary>
		/// <para>登录SMTP服务器的密码</para>
		/// </summary>
		private const string ST_LOGON_PW_K = "SmtpLogonPw";

		/// <summary>
		/// Email列表
		/// </summary>
		private const string EMAIL_LIST_K = "EmailList";

		#endregion

		#region "公共函数"

		/// <summary>
		/// 获取Guid
		/// </summary>
		/// <returns></returns>
		public static string GetGuid() {
			return Guid.NewGuid().ToString();
		}

		/// <summary>
		/// 初始化DBAccess.DAHelper的连接字符。
		/// </summary>
		/// <param name="dbPath"></param>
		public void InitDBConn(string dbPath) {
			// Sets DAHelper's static connection string, so it affects every later caller of
			// DAHelper and should run before database access that relies on it.
			DAHelper.ConnStr = "Data Source=" + dbPath + ";Pooling=true;FailIfMissing=false;";
		}

		/// <summary>
		/// 载入用户配置。
		/// </summary>
		public void LoadUserConfig() {
			// Replaces the whole user cache, so values cached for a previous account are dropped
			// rather than merged.
			mUserConfig = GetUserConfig();
			// 加密密码也是此账户的, 切换账户后重新读
			mEntryPw = "no";
		}

		/// <summary>
		/// 数据库是否为空，无配置项，就是空数据库。
		/// </summary>
		/// <returns></returns>
		public bool IsNullDb() {
            return new ConfigDao().IsNullDb();
		}

		/// <summary>
		/// 初始化新用户数据库。
		/// </summary>
		public bool InitNewDb() {

			//添加基础数据
			new ConfigDao().AddSampleAfterNewUser();

			//清空全部标签缓存
			TagSys.SetCacheNullNotTagHandled();

			//通知事件各个链接，全部数据重新添加
			new ThingSys().NotifyListenersAdd();

			// Returns true unconditionally; the steps above run in order: sample data first, then
			// the tag cache is cleared, then listeners are told everything was added.
			return true;
		}

		/// <summary>工具条按钮</summary>
		public static string ToolBtns {
			get { return GetString(ToolBtnsKey, "", true); }
			set { SetValue(ToolBtnsKey, value, true); }
		}

		public NameValueCollection GetClientConfigOfUserEmail(string email) {
			string connStr = "Data Source=data//" + email + ".db;Pooling=true;FailIfMissing=false";
			return new ConfigDao().GetClientConfigOfConn(connStr);
		}

		public void LoadClientConfig() {
			mClientConfig = GetClientConfig();
		}

		/// <summary>上次同步时间</summary>
		public static string LastSyncTime {
			get {
				// The default is the current time, and GetString stores it, so the first read
				// fixes that moment as the saved value.
				return GetString(LastSyncTimeKey, DateTimeSys.ToISOString(DateTime.Now), true);
			}
			set {
				SetValue(LastSyncTimeKey, value, true); 
			}
		}

		/// <summary>服务器同步时间</summary>
		public static string ServerSyncTime {
			get {
				return GetString(ServerSyncTimeKey, DateTimeSys.ToISOMillisecondString(DateTime.Now), true);
			}
			set {
				SetValue(ServerSyncTimeKey, value, true); 
			}
		}

		/// <summary>导航栏树状态</summary>
		public static string NavTreeStatus {
			get {
				return GetString(NavTreeStatusKey, "", true);
			}
			set { 
				SetValue(NavTreeStatusKey, value, true); 
			}
		}

		/// <summary>默认视图参数, 没有时为根目录</summary>
		public static string DefListViewParam {
			// With no stored value the view falls back to "type=Folder;factor=0;", which the
			// summary describes as the root.
			get { return GetString(DefListViewParamKey, "type=Folder;factor=0;", true); }
			set { SetValue(DefListViewParamKey, value, true); }
		}

		/// <summary>事件默认排序指定</summary>
		public static string DefListOrder {
			get { return GetString(DefOrderKey, "", true); }
			set { SetValue(DefOrderKey, value, true); }
		}

		/// <summary>事件游临近下次事件检测日期</summary>
		public static DateTime BuildEventNextDate {
			get {				
				DateTime	dt  = DateTime.Now;
				// DateTime.TryParse sets dt to DateTime.MinValue when the stored text does not
				// parse, so the initial DateTime.Now is not what an unparseable value returns.
				DateTime.TryParse(GetString(
					BuildEventNextDateKey,
					DateTimeSys.ToShortDateStr(DateTime.Now), true
				), out dt);
				return dt; 
			}
			set { 
				SetValue(
					BuildEventNextDateKey, 
					DateTimeSys.ToShortDateStr(value),
					true
				); 
			}
		}

		/// <summary>时区</summary>
		public static string TimeZone {
			get { return GetString(TimeZoneKey, "Computer", true); }
			set { SetValue(TimeZoneKey, value, true); }
		}

		/// <summary>桌面事件窗记录</summary>
		public static string DeskWins {
			get { return GetString(DeskWinsKey, "", true); }
			set { SetValue(DeskWinsKey, value, true); }
		}

        /// <summary>登录邮箱</summary>
        public static string UserEmail {
            get { return GetString(UserEmailKey, "", true); }
            set { SetValue(UserEmailKey, value, true); }
        }

		/// <summary>登录密码</summary>
		public static string UserPw {
			get { return GetString(UserPwKey, "", true); } 
			set { SetValue(UserPwKey, value, true); }
		}

		/// <summary>
		/// 使用用法结束时间。
		/// </summary>
		public static string EndDate {
			get { return GetString(EndDateKey, "", true); }
			set { SetValue(EndDateKey, value, true); }
		}

		/// <summary>自动登录</summary>
		public static bool AutoLogin {
			// Only the exact text "1" reads as true; any other stored text reads as false, and a
			// missing key defaults to true and stores "1".
			get { return GetString(AutoLoginKey, "1", true) == "1"; }
			set { SetValue(AutoLoginKey, (value) ? "1" : "0", true); }
		}

		/// <summary>
		/// 获取事件树的展开情况。
		/// </summary>
		/// <param name="thingId"></param>
		/// <returns></returns>
		public static string GetThingTreeExplandStr(string thingId) {
			// Each thing gets its own key by suffixing its id, e.g. thingId "42" uses
			// "ThingTreeExplandStr42"; the default is ",".
			return GetString(ThingTreeExplandStrKey + thingId, ",", true);
		}

		/// <summary>
		/// 设置事件树的展开情况。
		/// </summary>
		/// <param name="thingId"></param>
		/// <returns></returns>
		public static void SetThingTreeExplandStr(string thingId, string value) {
			SetValue(ThingTreeExplandStrKey + thingId, value, true);
		}

		/// <summary>
		/// 获取指定事件树的树结构状态。
		/// </summary>
		/// <param name="thingId"></param>
		/// <returns></returns>
		public static emThingStatus GetThingTreeStatus(string thingId) {
			// int.Parse throws on non-numeric stored text; the default is emThingStatus.All
			// written as digits, and the byte cast keeps only the low 8 bits in an unchecked
			// context, e.g. 257 becomes 1.
			return (emThingStatus)(
				(byte)int.Parse(GetString(ThingTreeStatusKey + thingId, emThingStatus.All.ToString("D"), true))
			);
		}

		/// <summary>
		/// 设置指定事件树的树结构状态。
		/// </summary>
		/// <param name="thingId"></param>
		/// <returns></returns>
		public static void SetThingTreeStatus(string thingId, emThingStatus status) {
			// The "D" format writes the numeric value so that GetThingTreeStatus can parse it back
			// with int.Parse.
			SetValue(ThingTreeStatusKey + thingId, status.ToString("D"), true);
		}

		/// <summary>
		/// 事件回顾带时间树的分栏状态。
		/// </summary>
		public static string ReviewTagTreeStatus {			
			get { return GetString(KEY_REVIEW_TAG_TREE_STATUS, "time;tag", true); }
			set { SetValue(KEY_REVIEW_TAG_TREE_STATUS, value, true); }
		}

		/// <summary>
		/// 是否为单选事件回顾方式。
		/// </summary>
		public static bool IsReviewSingle {
			get { return GetString(KEY_REVIEW_SINGLE, "1", true) == "1"; }
			set { SetValue(KEY_REVIEW_SINGLE, (value) ? "1" : "0", true); }
		}

		/// <summary>
		/// 事件回顾多选操作下拉框。
		/// </summary>
		public static int ReviewOPIndex {
			get {
				int todayCollDay = 0;
				// A stored value that does not parse yields 0, because TryParse overwrites the
				// variable on failure.
				int.TryParse(GetString(KEY_REVIEW_OP, "0", true), out todayCollDay);
				return todayCollDay;
			}
			set { SetValue(KEY_REVIEW_OP, value.ToString(), true); }
		}

		/// <summary>
		/// 事件回顾时间树的选中结点Value。
		/// </summary>
		public static string ReviewCheckedId {
			get { return GetString(KEY_REVIEW_CHECKED_ID, ("0tw~0tw"), true); }
			set { SetValue(KEY_REVIEW_CHECKED_ID, value, true); }
		}

		/// <summary>
		/// 事件回顾的事件排序。
		/// </summary>
		public static string ReviewThingsOrder {
			get { return GetString(KEY_REVIEW_ORDER, "", true); }
			set { SetValue(KEY_REVIEW_ORDER, value, true); }
		}

		/// <summary>
		/// 回顾默认以InTime显示。
		/// </summary>
		public static string ReviewTimeField {
			get { return GetString(KEY_REVIEW_SELECT_TIME_FIELD, "InTime", true); }
			set { SetValue(KEY_REVIEW_SELECT_TIME_FIELD, value, true); }
		}

		/// <summary>
		/// 最后附件下载日期
		/// </summary>
		public static DateTime AnnexLastDownloadTime {
			get {
				DateTime dt = DateTime.Now;
				// Unparseable stored text yields DateTime.MinValue; a missing key stores and
				// returns the start of the year 2000.
				DateTime.TryParse(GetString(KEY_AnnexLastDownloadTime, "2000-01-01T00:00:00", true), out dt);
				return dt;
			}
			set { SetValue(KEY_AnnexLastDownloadTime, 
				DateTimeSys.ToISOString(value), true); }
		}

        /// <summary>
        /// 上次附件检测日期
        /// </summary>
        public static DateTime AddAnnexDate {
            get {
                DateTime dt = DateTime.Now;
                // Same parsing rule as above, but values are written with
                // DateTimeSys.ToShortDateStr, so only the date part is kept.
                DateTime.TryParse(GetString(AddAnnexDateKey, "2000-01-01", true), out dt);
                return dt;
            }
            set { SetValue(AddAnnexDateKey, 
                DateTimeSys.ToShortDateStr(value), true); }
        }

		/// <summary>
		/// 默认的邮箱。
		/// </summary>
		public string DefaultFolderId {
			// An instance property, yet it reads the same static client cache as the static
			// properties.
			get { return GetString(DefFolderIdKey, 
				"inbox", true); }
			set { SetValue(DefFolderIdKey, value, true); }
		}

		/// <summary>
		/// 取得一周从那一天开始。
		/// </summary>
		/// <returns></returns>
		private int GetWeekOne() {
			// Reads the user collection, not the client one; a stored value that does not parse
			// gives 0, not 1, because TryParse overwrites n.
			string str = ConfigSys.GetString(WeekOneKey, "1", false);
			int n = 1;
			int.TryParse(str, out n);
			return n;			
		}

		/// <summary>
		/// 设置一周从那一天开始。
		/// </summary>
		/// <param name="value"></param>
		public void SetWeekOne(int value) {
			ConfigSys.SetValue(WeekOneKey, value.ToString(), false);
		}

		/// <summary>
		/// The text "no" marks the password as not yet read; LoadUserConfig sets it back to "no" so
		/// the getter reloads it.
		/// </summary>
		private static string mEntryPw = "no";

		/// <summary>
		/// 连接本地数据库的密码。
		/// </summary>
		public static string EntryPw {
			get {
				if (mEntryPw == "no") {
					// An empty stored value means no password and is kept as "" without decoding;
					// otherwise the text is decoded with PubSecurity.SimpleDecryptStr and cached
					// until reset.
					string str = GetString(KEY_ENTRY_PW, "", false);
					mEntryPw = str == "" ? "" : PubSecurity.SimpleDecryptStr(str);
				}
				return mEntryPw;
			}
			set {
				// The plain value is cached here, while only the encoded form is written to the
				// user config.
				mEntryPw = value;
				string str = PubSecurity.SimpleEncryptStr(value);
				SetValue(KEY_ENTRY_PW, str, false); 
			}
		}


		/// <summary>
		/// SMTP服务器地址
		/// </summary>
		public string SmtpServer {
			get {
				string s = GetString(ST_SERVER_K, "", false);
				// An empty stored value, including the "" inserted on first read, falls back to a
				// fixed host, so that fallback is never stored.
				return s == "" ? "smtp.qq.com" : s;
			}
			set { SetValue(ST_SERVER_K, value, false); }
		}

		/// <summary>
		/// SMTP服务器端口
		/// </summary>
		public string SmtpPort {
			get { return GetString(ST_PORT_K, "25", false); }
			set { SetValue(ST_PORT_K, value, false); }
		}

		/// <summary>
		/// SMTP服务器是否启用SSL
		/// </summary>
		public string SmtpIsSSL {
			// Flags are kept as text such as "True" or "False" and returned unparsed, so callers
			// compare or parse the string themselves.
			get { return GetString(ST_ISSSL_K, "False", false); }
			set { SetValue(ST_ISSSL_K, value, false); }
		}

		/// <summary>
		/// 发件人email地址
		/// </summary>
		public string SmtpEmail {
			get { return GetString(ST_EMAIL_K, "", false); }
			set { SetValue(ST_EMAIL_K, value, false); }
		}

		/// <summary>
		/// 发件人显示名称
		/// </summary>
		public string SmtpDisName {
			get { return GetString(ST_DISNAME_K, "", false); }
			set { SetValue(ST_DISNAME_K, value, false); }
		}

		/// <summary>
		/// <para>SMTP服务器是否需要身份验证</para>
		/// </summary>
		public string SmtpIsVerify {
			get { return GetString(ST_VERIFY_K, "True", false); }
			set { SetValue(ST_VERIFY_K, value, false); }
		}

		/// <summary>
		/// <para>登录SMTP服务器的密码</para>
		/// </summary>
		public string SmtpLogonPw {
			get { return GetString(ST_LOGON_PW_K, "", false); }
			set { SetValue(ST_LOGON_PW_K, value, false); }
		}

		/// <summary>
		/// <para>登录SMTP服务器的用户名</para>
		/// </summary>
		public string SmtpLogonName {
			get { return GetString(ST_LOGON_NAME_K, "", false); }
			set { SetValue(ST_LOGON_NAME_K, value, false); }
		}

		/// <summary>
		/// Email列表
		/// </summary>
		public string EmailList {
			get { return GetString(EMAIL_LIST_K, "", false); }
			set { SetValue(EMAIL_LIST_K, value, false); }
		}

		/// <summary>常用大纲的事情id键</summary>
		private const string OftenOutLineIDKey = "OftenOutLineID";

		/// <summary>
		/// 常用大纲的事情id列表, 每项为 "thingId,recurId", 以 ';' 分隔存于用户配置。
		/// </summary>
		public static IList<string> getOftenOutLineID() {
			// Splits the stored text on ';', e.g. "1,0;2,3;" gives ["1,0", "2,3"];
			// RemoveEmptyEntries drops empty pieces, so an empty value gives an empty list.
			return new List<string>(GetString(OftenOutLineIDKey, "", false).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
		}

		/// <summary>
		/// 保存常用大纲的事情id列表。
		/// </summary>
		public static void setOftenOutLineID(IList<string> ids) {
			// The inverse of getOftenOutLineID, so no item may contain ';' or it would read back
			// as two items.
			SetValue(OftenOutLineIDKey, string.Join(";", ids), false);
		}

		#endregion		

		#region "私有函数"

		/// <summary>
		/// 以字符串形式取得指定键的值。
		/// </summary>
		/// <param name="key">本地配置键</param>
		/// <param name="defaultVaue">若无法取值，返回默认值</param>
		/// <returns></returns>
		private static string GetString(string key, string defaultVaue, bool fromCllientConfig) {
			// The NameValueCollection indexer returns null for a missing key, so only a missing
			// key triggers the insert below; a stored empty string is returned as "".
			string str = fromCllientConfig ? MClientConfig[key] : MUserConfig[key];
			if (str == null) {
				if (fromCllientConfig) {
                    // Writes the database first and then the cache, so later reads of this key hit
                    // the cache and skip the insert.
                    new ConfigDao().InsertClientConfig(key, defaultVaue);
					MClientConfig.Add(key, defaultVaue);
				} else {                    
                    new ConfigDao().InsertUserConfig(key, defaultVaue);
					MUserConfig.Add(key, defaultVaue);
				}
				// The default comes back exactly as passed, while stored values are trimmed before
				// they are returned.
				return defaultVaue;
			} else
				return str.Trim();
		}

		/// <summary>
		/// 保存键值修改。
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		private static void SetValue(string key, string value, bool toCllientConfig) {
			// A key not yet in the cache is inserted through GetString, using the new value as its
			// "default", so the first write is an insert and not an update.
			if ((toCllientConfig ? MClientConfig[key] : MUserConfig[key]) == null) {
				GetString(key, value, toCllientConfig);
				return;
			} else
				if (toCllientConfig) {
                    // The database is updated before the cache; if the update throws, the cache
                    // keeps the old value.
                    new ConfigDao().UpdateClientConfig(key, value);
					MClientConfig[key] = value;
				} else {
                    new ConfigDao().UpdateUserConfig(key, value);
					MUserConfig[key] = value;
				}
		}

		#endregion
	
		#region  通用方法

		/// <summary>
		/// 获取客户端配置。
		/// </summary>
		/// <returns></returns>
		public NameValueCollection GetClientConfig() {
            return new ConfigDao().GetClientConfig();
		}

		/// <summary>
		/// 获取用户配置。
		/// </summary>
		/// <returns></returns>
		public NameValueCollection GetUserConfig() {
            return new ConfigDao().GetUserConfig();
		}

		/// <summary>
		/// 修改客户端配置。
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool UpdateClientConfig(string key, string value) {
            // Writes only to the database and leaves MClientConfig unchanged, so cached reads
            // return the old value until LoadClientConfig reloads it.
            return new ConfigDao().UpdateClientConfig(key, value);
		}

		#endregion

	}

}
