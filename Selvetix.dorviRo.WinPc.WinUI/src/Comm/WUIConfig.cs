/*
 * Holds the application's settings as static fields and keeps two stores in step: machine-wide
 * values go to the executable's appSettings through SaveAppSettings, and per-account values go to
 * the account database through ConfigSys. InitPath and InitWinConfig read the appSettings at
 * startup, and InitAccounts lists the account databases. InitConfig opens one account's database
 * and loads its values, which StartSys then needs to open the desk tool, the desk windows and the
 * background loops. ChangeUserAccount switches between accounts with SetTempConfigForLogin, a
 * login dialog and a fresh InitConfig. Most property setters write their value to one of the two
 * stores at once, and several raise static events so open forms can react.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.EventList;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;
namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// All state lives in static fields, so any new WUIConfig() reads and writes the same settings;
    /// instances exist only to reach the instance methods.
    /// </summary>
    internal sealed class WUIConfig
    {
        #region 静态属性
        private static Boolean isFirstInit = false;
        private static String dbPtah = "";
        private static NameValueCollection _tagTreeStatus = new NameValueCollection();

        /// <summary>
        /// 是否第一次使用（持久化保存）
        /// </summary>
        public static Boolean IsFirstInit
        {
            get
            {
                return isFirstInit;
            }
            set
            {
                isFirstInit = value;
                // Stored as "1" or "0" in appSettings; InitWinConfig reads it back by comparing
                // with "1".
                new WUIConfig().SaveAppSettings("FirstInit", value ? "1" : "0");
            }
        }
        /// <summary>
        /// 当前使用的数据库路径
        /// </summary>
        internal static String DBPath
        {
            get
            {
                return dbPtah;
            }
        }

        #region 静态属性 - 获取更新、用户最后一次使用、下次建事项时间
        private static String _proUrl = "";
        /// <summary>
        /// 获取配置中的专业版地址
        /// </summary>
        public static String ProUrl
        {
            get
            {
                return WUIConfig._proUrl;
            }
        }
        private static String _sysLastUpDate = "";
        /// <summary>
        /// 获取或设置本地最后一次检查更新时间
        /// </summary>
        public static String SysLastUpDate
        {
            get
            {
                return WUIConfig._sysLastUpDate;
            }
            set
            {
                // Setting the same string again skips the file write.
                if (_sysLastUpDate == value)
                {
                    return;
                }
                _sysLastUpDate = value;
                new WUIConfig().SaveAppSettings("SysUpLastDate", value);
            }
        }
        private static DateTime _buildEventNextDate = DateTime.Now;
        /// <summary>
        /// 获取或设置用户最后一次建立循环事项的时间
        /// 主要用来判别下一次建立循环事项的时间，
        /// 只有当最后一次与当前日期是厚葬的，方建立下一次循环事项
        /// </summary>
        public static DateTime BuildEventNextDate
        {
            get
            {
                return _buildEventNextDate;
            }
            set
            {
                _buildEventNextDate = value;
                // Only the date part is stored, in the format of DateTimeSys.ToShortDateStr;
                // InitConfig reads it back with DateTime.TryParse.
                new ConfigSys().UpdateClientConfig("BuildEventNextDate", DateTimeSys.ToShortDateStr(value));
            }
        }
        #endregion

        #region 静态属性 - 时区
        /// <summary>
        /// Raised with a null sender and null args by SaveTimeZoneConfig, SetTimeZoneIsComputer and
        /// ComputerTimeZoneChanged, after DateTimeSys has been updated.
        /// </summary>
        public static event EventHandler TimeZoneChanged;
        private static Boolean isComputerTimeZone = true;
        /// <summary>
        /// 用户是否选择了计算机时间作为系统时间（如果选择了，则系统时总是总运行中检查！）
        /// </summary>
        public static Boolean IsComputerTimeZone
        {
            get
            {
                return isComputerTimeZone;
            }
        }
        /// <summary>
        /// 初始化时区
        /// </summary>
        /// <param name="str">格式；时区显示名称；TimeSpan</param>
        private void InitZone(String str)
        {
            // The match ignores case, so "Computer", which SetTimeZoneIsComputer writes, and
            // "computer" both choose the machine zone.
            if (str.ToLower() == "computer")
            {//如果是计算机时间模式
                // GetUtcOffset includes daylight saving, so the offset matches local clock time.
                DateTimeSys.SysUtcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
                DateTimeSys.SysZoneName = TimeZoneInfo.Local.DisplayName;
            }
            else
            {//如果不是计算机，则转换为字符串，并分开时区名称和时区
                try
                {
                    String[] za = str.Split(';');
                    DateTimeSys.SysZoneName = za[0];
                    String[] ts = za[1].Split(':');  //TIM Span
                    // The hour text sets the sign of the minutes. "+08:00:00" splits to
                    // "+08","00","00", giving 8 h 0 min; "-05:30:00" gives hours -5 and minutes
                    // -30, which is -5:30. Seconds are dropped.
                    DateTimeSys.SysUtcOffset = new TimeSpan(int.Parse(ts[0]), ts[0].Trim().StartsWith("-") ? -int.Parse(ts[1]) : int.Parse(ts[1]), 0);
                    // Only a successful parse clears the flag; isComputerTimeZone starts as true.
                    isComputerTimeZone = false;
                }
                catch
                {
                    // Any bad stored value, such as a missing ';' or a non-number, falls back to
                    // the machine zone; that also writes "Computer" back and raises
                    // TimeZoneChanged.
                    SetTimeZoneIsComputer();
                }
            }
        }
        /// <summary>
        /// 保存时区配置
        /// </summary>
        public void SaveTimeZoneConfig(String name, TimeSpan zone)
        {
            //判断是否与全局的系统时区一样了
            if (name == DateTimeSys.SysZoneName)
            {
                // Only the display name is compared, so a new offset under the current name is not
                // saved.
                return;
            }
            // Builds "name;+hh:mm:ss" for positive offsets, for example "X;+08:00:00". Zero gives
            // "X;00:00:00" and negative gives "X;-05:30:00"; InitZone reads all three forms.
            String value = name + ";" + (zone.Ticks > 0 ? "+" : "") + zone.ToString();
            new ConfigSys().UpdateClientConfig("TimeZone", value); ;
            DateTimeSys.SysUtcOffset = zone;
            DateTimeSys.SysZoneName = name;
            isComputerTimeZone = false;
            // The tag cache depends on the zone, so it is cleared before listeners are told.
            TagSys.SetCacheNullNotTagHandled();
            //发送更改时区事件
            if (TimeZoneChanged != null)
            {
                TimeZoneChanged(null, null);
            }
        }
        /// <summary>
        /// 设置为使用计算机时区，并保存
        /// </summary>
        public void SetTimeZoneIsComputer()
        {
            new ConfigSys().UpdateClientConfig("TimeZone", "Computer");
            isComputerTimeZone = true;
            // The offset is taken for the current moment, so it includes daylight saving, as in
            // InitZone.
            DateTimeSys.SysUtcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            DateTimeSys.SysZoneName = TimeZoneInfo.Local.DisplayName;
            TagSys.SetCacheNullNotTagHandled();
            //执行事件
            if (TimeZoneChanged != null)
            {
                TimeZoneChanged(null, null);
            }
        }
        /// <summary>
        /// 如果是计算机时区，则在每次运行中判断是否更改
        /// </summary>
        public void ComputerTimeZoneChanged()
        {
            if (IsComputerTimeZone)
            {
                // Without clearing the cached data, TimeZoneInfo.Local keeps the zone it read
                // first and would not see a change made in the operating system.
                TimeZoneInfo.ClearCachedData();
                DateTimeSys.SysUtcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
                DateTimeSys.SysZoneName = TimeZoneInfo.Local.DisplayName;
            }
            // The cache is cleared and the event raised on every call, even when a fixed zone is
            // in use and nothing was re-read.
            TagSys.SetCacheNullNotTagHandled();
            //执行事件
            if (TimeZoneChanged != null)
            {
                TimeZoneChanged(null, null);
            }
        }
        #endregion

        #region 周起始日
        public static event EventHandler WeekOneDayChanged;
        public void SaveWeekOneConfig(Int32 weekOne)
        {
            if (weekOne == DateTimeSys.WeekOneDay)
            {
                return;
            }
            // Unlike most settings here, this goes to the user part of the account database, which
            // InitConfig loads with InitUserConfig.
            new ConfigSys().UpdateUserConfig("WeekOne", weekOne.ToString());
            DateTimeSys.WeekOneDay = weekOne;
            if (WeekOneDayChanged != null)
            {
                WeekOneDayChanged(null, null);
            }
        }

        #endregion

        #region 默认视图
        private static String _defMainView;
        public static String DefMainView
        {
            get
            {
                return _defMainView;
            }
            set
            {
                // A blank view name is ignored, neither stored nor saved.
                if (String.IsNullOrWhiteSpace(value))
                {
                    return;
                }
                _defMainView = value;
                new ConfigSys().UpdateClientConfig("DefMainView", value);
            }
        }
        private static EventListFactor _defViewFactor;
        public static EventListFactor DefViewFactor
        {
            get
            {
                return _defViewFactor;
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                _defViewFactor = value;
                // Saved with EventListFactor.ToString(); InitConfig reads the value back as
                // comma-separated type, factor, order field and order direction.
                new ConfigSys().UpdateClientConfig("DefViewFactor", value.ToString());
            }
        }
        #endregion

        #region 是否自动登录
        private static Boolean _autoLogin = true;

        public static Boolean AutoLogin
        {
            get
            {
                return _autoLogin;
            }
            set
            {
                _autoLogin = value;
                new ConfigSys().UpdateClientConfig("AutoLogin", value ? "1" : "0");
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// 设置系统区
        /// </summary>
        public void SetDefVeriUrl()
        {
            // Only runs when no verify address is known yet. It then connects to the shared
            // database at TtDB_Path, points DBPath at it, and reads VerifyUrl from that database's
            // client config.
            if (String.IsNullOrWhiteSpace(UserVerify.VerifyUrl))
            {
                // 获取值 
                dbPtah = TtDB_Path;
                new ConfigSys().InitDBConn(TtDB_Path);
                NameValueCollection appConfig = new ConfigSys().GetClientConfig();
                UserVerify.VerifyUrl = appConfig["VerifyUrl"];
            }
        }

        /// <summary>
        ///  初始化路径
        /// </summary>
        internal void InitPath()
        {
            // Sets the base folder for Log and the version reported by ConfigSys; both come from
            // the running executable.
            Log.AppPath = Application.StartupPath;
            ConfigSys.AppVer = Application.ProductVersion;
        }

        /// <summary>
        /// 从应用程序配置文件中加载窗口配置
        /// </summary>
        internal void InitWinConfig()
        {
            // The account list is rebuilt first, so it comes from the data folder before any login
            // takes place.
            InitAccounts();
            // Each key is read only when it holds text, so a missing key keeps the default in the
            // field.
            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            if (!String.IsNullOrWhiteSpace(appSettings["FirstInit"]))
            {
                isFirstInit = appSettings["FirstInit"] == "1";
            }
            if (!String.IsNullOrWhiteSpace(appSettings["DefUser"]))
            {
                defUser = appSettings["DefUser"];
            }
            InitDeskToolConfig(appSettings["DeskTool"]);
            //主窗口参数
            if (!String.IsNullOrWhiteSpace(appSettings["WinSize"]))
            {
                WinSize = appSettings["WinSize"];
            }
            if (!String.IsNullOrWhiteSpace(appSettings["WinLocation"]))
            {
                WinLocation = appSettings["WinLocation"];
            }
            if (!String.IsNullOrWhiteSpace(appSettings["IsWinMax"]))
            {
                IsWinMax = appSettings["IsWinMax"];
            }
            //热键
            _hotKeyAddEvent = appSettings["HotkeyAddEvent"] == null ? "" : appSettings["HotkeyAddEvent"];
            _hotKeyOpenMainFrm = appSettings["HotkeyOpenMainFrm"] == null ? "" : appSettings["HotkeyOpenMainFrm"];
            //备份
            if (String.IsNullOrWhiteSpace(appSettings["BakPath"]))
            {
                // Goes through the setter, which turns the blank into StartupPath\dataBak and
                // writes it to appSettings. A stored path is put in the field directly, with no
                // write.
                BakPath = "";
            }
            else
            {
                _bakPath = appSettings["BakPath"];
            }
            if (!String.IsNullOrWhiteSpace(appSettings["IsExit"]))
            {
                // Stored by IsExit as bool.ToString(), so only "True" counts as true.
                _isExit = appSettings["IsExit"] == bool.TrueString;
            }
            if (!String.IsNullOrWhiteSpace(appSettings["SysUpLastDate"]))
            {
                _sysLastUpDate = appSettings["SysUpLastDate"];
            }
            if (!String.IsNullOrWhiteSpace(appSettings["ProUrl"]))
            {
                _proUrl = appSettings["ProUrl"];
            }
            if (!String.IsNullOrWhiteSpace(appSettings["RefreshInv"]))
            {
                // TryParse writes 0 to refreshInv when the text is not a number.
                Int32.TryParse(appSettings["RefreshInv"], out refreshInv);
            }
            if (!String.IsNullOrWhiteSpace(appSettings["AlarmWav"]))
            {
                alarmWavFile = appSettings["AlarmWav"];
            }
            if (!String.IsNullOrWhiteSpace(appSettings["DisDeskTool"]))
            {
                _isDisDeskToolWin = appSettings["DisDeskTool"] == bool.TrueString;
            }
        }

        #region 常量
        internal const int POPUP_MAX_HEIGHT = 210;  //点击下拉框的高度
        /// <summary>
        /// Relative path of the shared database that SetDefVeriUrl uses before any account is
        /// chosen.
        /// </summary>
        internal const String TtDB_Path = "bin\\dorviRo.db";
        #endregion

        /// <summary>
        /// Loads all per-account settings from data//&lt;userEmail&gt;.db. It must run before
        /// StartSys, which builds windows from DeskWinsConfig loaded here.
        /// </summary>
        internal void InitConfig(String userEmail)
        {
            //先从数据库中拿配置
            dbPtah = "data//" + userEmail + ".db";
            ConfigSys config = new ConfigSys();
            //连接缓存数据库
            config.InitDBConn(dbPtah);
            //加载系统配置
            NameValueCollection appConfig = config.GetClientConfig();
            //是否自动登录
            _autoLogin = appConfig["AutoLogin"] == "1" ? true : false;

            //设置账户配置
            new UserVerify().Init(appConfig["UserEmail"], appConfig["UserPw"], appConfig["EndDate"], appConfig["VerifyUrl"]);

            //初始化时区
            InitZone(appConfig["TimeZone"]);
            //加载用户配置
            config.InitUserConfig();
            //初始化树的展开状态
            InitTreeStatus(appConfig["TagTreeStatus"]);
            //加载主显示窗口
            _defMainView = appConfig["DefMainView"];
            String factor = appConfig["DefViewFactor"];
            _defViewFactor = new EventListFactor();
            if (String.IsNullOrEmpty(factor))
            {
                // With no stored value the default view lists all events, and the factor and order
                // stay at EventListFactor's defaults.
                _defViewFactor.ListParam.ListType = emEventListType.AllEvent;
            }
            else
            {
                // The stored order is type,factor,orderfield,orderdir; for example "Tag,abc,X,Y"
                // makes type Tag and factor "abc". Enum.Parse ignores case and throws on an
                // unknown name.
                String[] fas = factor.Split(',');
                _defViewFactor.ListParam.Factor = fas[1];
                _defViewFactor.ListParam.ListType = (emEventListType)Enum.Parse(typeof(emEventListType), fas[0], true);
                _defViewFactor.OrderParam.OrderField = (emEventListOrderField)Enum.Parse(typeof(emEventListOrderField), fas[2], true);
                _defViewFactor.OrderParam.OrderDir = (emEventListOrderDir)Enum.Parse(typeof(emEventListOrderDir), fas[3], true);
            }
            //加载桌面配置
            try
            {
                // A null or malformed DeskWins or ToolBtns value throws here and is rethrown with
                // a message, so a bad value stops InitConfig.
                _deskWinsConfig = InitDeskWinConfig(appConfig["DeskWins"]);
                _toolBtnsConfig = InitToolBtnConfig(appConfig["ToolBtns"]);
            }
            catch (Exception e)
            {
                throw new Exception("加载工具栏、桌面窗口配置失败！" + e.Message);
            }


            //设置同步参数
            Int32.TryParse(appConfig["AutoSyncInterval"], out autoSyncInterval);
            SyncDataSys.GetInstance().InitConfig(appConfig["LastSyncTime"], appConfig["ServerSyncTime"], appConfig["SyncUrl"]);
            //执行下一次建立循环事项的数据
            DateTime.TryParse(appConfig["BuildEventNextDate"], out _buildEventNextDate);
        }
        /// <summary>
        /// 启动系统中所有的东西
        /// </summary>
        internal void StartSys()
        {
            //初始化桌面工具
            if (_isDisDeskToolWin)
            {
                // The floating desk tool opens only when DisDeskTool is enabled, which is the
                // default.
                SetFrmDeskTool(true);
            }
            //初始化桌面窗口
            InitDeskWin();
            //启动报警功能
            new AlarmHelper().StartAlarm();
            //检查
            new WUITool().BeginUpdateSys_CheckAccountEndDate_UpdateUrl();
            //启动下一次建立循环事项的进程
            new EventHelper().StartBuildRecuEvNext();
            //重建Tag的Caache
            StartRebulidTagCacheLoops();
        }

        internal void InitAccounts()
        {
            UserAccounts.Clear();
            DirectoryInfo DirInfo = new DirectoryInfo(Application.StartupPath + "\\data");
            FileInfo[] files = DirInfo.GetFiles("*.db");
            foreach (var f in files)
            {
                UserAccounts.Add(f.Name.Remove(f.Name.Length - 3));
            }
        }

        #region 临时设置
        /// <summary>
        ///  （环境，当值正在变化的环境）
        /// </summary>
        /// <param name="userEmail"></param>
        /// <returns></returns>
        internal Boolean SetTempConfigForLogin(String userEmail)
        {
            // The account name is matched without regard to case.
            if (!UserAccounts.Contains(userEmail, StringComparer.OrdinalIgnoreCase))
            {//若没有此账户
                // An unknown account clears the credentials held by UserVerify but leaves the
                // database connection as it was.
                String nil = "";
                UserVerify.UserEmail = nil;
                UserVerify.Pw = nil;
                UserVerify.EndDate = null;
                return false;
            }
            //临时配置部分
            dbPtah = "data//" + userEmail + ".db";
            new ConfigSys().InitDBConn(dbPtah);
            // 获取值 
            var config = new ConfigSys().GetClientConfig();
            _autoLogin = config["AutoLogin"] == "1" ? true : false;
            new UserVerify().Init(config["UserEmail"], config["UserPw"], config["EndDate"], config["VerifyUrl"]);
            return true;
        }
        #endregion


        /// <summary>
        /// 改变用户账户 (环境，如果更改了账户，就需要如此)
        /// </summary>
        /// <param name="userEmail"></param>
        internal Boolean ChangeUserAccount(String userEmail)
        {
            // Choosing the current account does nothing and returns false.
            if (UserVerify.UserEmail.ToLower() == userEmail.ToLower())
            {
                return false;
            }
            //获取还原字符
            String originUserEmail = UserVerify.UserEmail;
            //临时改变以便登录
            if (!SetTempConfigForLogin(userEmail))
            {
                return false;
            }
            //更改所有界面显示之前先把同步取消了
            MainForm.CancelSync();
            FrmLogon frm = new FrmLogon(FrmLogon.emLoginType.ChangeAccount);
            if (frm.ShowDialog() != DialogResult.OK)
            {
                // On cancel the connection and credentials go back to the original account.
                SetTempConfigForLogin(originUserEmail);
                return false;//如果登录失败，就直接返回
            }
            //如果登录成功，则备份前一个帐户空间，仅当当前账户主界面不为空时备份源账户
            if (InnerForm != null)
            {
                // Switches back to the original account for a moment so AutoBak backs up that
                // account's data, not the new one's.
                SetTempConfigForLogin(originUserEmail);
                new WUITool().AutoBak();
                InnerForm.Close();
                _innerForm = null;
            }
            //重新初始化配置
            TagSys.SetCacheNullNotTagHandled();
            // Loads every setting of the new account, which also moves the connection back to the
            // new database.
            InitConfig(userEmail);
            MainForm.ReLoad();   //所有组件
            new WUITool().DoDataRe();
            //启动下一次建立循环事项的进程
            new EventHelper().StartBuildRecuEvNext();
            MainForm.SetAndStarAutoSync();
            return true;
        }

        #region 用户某些配置 - 自动同步、背景颜色
        //自动同步时间、线程、持久化
        private static Int32 autoSyncInterval = 120;
        public static Int32 AutoSyncInterval
        {
            get
            {
                return autoSyncInterval;
            }
            set
            {
                // Values under 5 are raised to 5, for example 3 is saved as "5".
                if (value < 5)
                { value = 5; }
                autoSyncInterval = value;
                new ConfigSys().UpdateClientConfig("AutoSyncInterval", value.ToString());
            }

        }
        #endregion

        #region 用户账号
        //用户账户集
        private static IList<string> userAccounts = new List<string>();
        /// <summary>
        /// 账户Email集合
        /// </summary>
        public static IList<string> UserAccounts
        {
            // Filled by InitAccounts; SetTempConfigForLogin checks logins against it.
            get { return userAccounts; }
        }
        //默认登录账户，持久化但不保存在Connfig里。
        private static String defUser = "";
        public static String DefUser
        {
            get
            {
                return defUser;
            }
            set
            {
                defUser = value;
                // Goes to appSettings rather than to an account database, so it is known before
                // any account is opened.
                new WUIConfig().SaveAppSettings("DefUser", value);
            }
        }
        #endregion

        #region 报警音乐、提前提醒
        //私有量 - 报警铃声的文件
        private static String alarmWavFile = "didi.wav";
        //属性定义
        public static String AlarmWavFile
        {
            get
            {
                return alarmWavFile;
            }
            set
            {
                alarmWavFile = value;
                new WUIConfig().SaveAppSettings("AlarmWav", value);
            }
        }
        /// <summary>
        /// Minutes between tag cache rebuilds; the background loop sleeps 60000 × this value ms,
        /// for example 30 gives 1,800,000 ms.
        /// </summary>
        private static int refreshInv = 30;  //刷新内存中标签数据的时间，单位：分钟，最小5分钟
        //属性定义
        public static int RefreshInv
        {
            get
            {
                return refreshInv;
            }
            set
            {
                // Values under 5 are raised to 5 before saving.
                if (value < 5)
                { value = 5; }
                refreshInv = value;
                new WUIConfig().SaveAppSettings("RefreshInv", value.ToString());
            }
        }
        #endregion

        #region 主窗口参数
        internal void SaveMainFrmCinfig(Size s, Point location, bool isMax)
        {
            NameValueCollection config = new NameValueCollection();
            // Saved as "width,height", "x,y" and "True"/"False" in a single config write;
            // InitWinConfig reads them back into the string fields below.
            config.Add("WinSize", s.Width.ToString() + "," + s.Height.ToString());
            config.Add("WinLocation", location.X.ToString() + "," + location.Y.ToString());
            config.Add("IsWinMax", isMax.ToString());
            SaveAppSettings(config);
        }
        /// <summary>
        /// 主窗口大小，x,y
        /// </summary>
        internal static String WinSize = "1100,600";
        /// <summary>
        /// 主窗口位置，x,y
        /// </summary>
        internal static String WinLocation = "15,50";
        /// <summary>
        /// 主窗口是否最大化
        /// </summary>
        internal static String IsWinMax = "False";
        #endregion

        #region 备份路径 、是否退出前备份
        private static String _bakPath;
        internal static String BakPath
        {
            get
            {
                return _bakPath;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    // A blank path becomes the dataBak folder under the start folder, and that
                    // path is what gets saved.
                    value = Application.StartupPath + "\\dataBak";
                }
                _bakPath = value;
                new WUIConfig().SaveAppSettings("BakPath", value);
            }
        }
        private static Boolean _isExit = false;
        internal static Boolean IsExit
        {
            get
            {
                return _isExit;
            }
            set
            {
                _isExit = value;
                // Saved as "True" or "False", the form InitWinConfig compares against
                // bool.TrueString.
                new WUIConfig().SaveAppSettings("IsExit", value.ToString());
            }
        }
        #endregion

        #region 热键设置-需要全局属性触发界面相应属性
        private static String _hotKeyAddEvent = "Control + D";
        private static String _hotKeyOpenMainFrm = "F7";

        public static String HotKeyAddEvent
        {
            get { return _hotKeyAddEvent; }
            set
            {
                _hotKeyAddEvent = value;
                new WUIConfig().SaveAppSettings("HotkeyAddEvent", value);
                //重新注册热键
                MainForm.ReRegHotkey();
            }
        }

        public static String HotKeyOpenMainFrm
        {
            get { return _hotKeyOpenMainFrm; }
            set
            {
                _hotKeyOpenMainFrm = value;
                new WUIConfig().SaveAppSettings("HotkeyOpenMainFrm", value);
                MainForm.ReRegHotkey();
            }
        }
        #endregion

        #region 主窗口主内容界面 - 界面交互（更改主显示窗体及显示）
        /// <summary>
        /// 主程序窗体 - 线程复杂、特加全局变量
        /// </summary>
        public static FrmMain MainForm
        {
            get
            {
                return _mainForm;
            }
            set
            {
                _mainForm = value;
            }
        }
        /// <summary>
        /// Set from outside this class; DisMainWin, the hotkey and toolbar methods, SetInnerForm
        /// and ChangeUserAccount use it with no null check, so it must be assigned before they run.
        /// </summary>
        private static FrmMain _mainForm;
        //当前界面 - 只读
        private static FrmMainParent _innerForm = null;
        public static FrmMainParent InnerForm
        {
            get
            {
                return _innerForm;
            }
        }
        public void ReRegHotkey()
        {
            MainForm.ReRegHotkey();
        }

        /// <summary>
        /// 设置主窗口界面，传入窗体类名，进行初始化、显示、更替上一个界面
        /// </summary>
        /// <param name="frmClassName">大小写敏感</param>
        public static void SetInnerForm(String frmClassName)
        {//空窗体不替换
            // frmClassName is a full type name, for example namespace plus class. An empty name,
            // or the name of the form already shown, changes nothing.
            if (string.IsNullOrEmpty(frmClassName))
            { return; }
            if (InnerForm != null && InnerForm.GetType().FullName.Equals(frmClassName))
            { return; }
            //得到新窗体
            FrmMainParent form = CreatForm(frmClassName);
            //初始化窗体
            form.Size = MainForm.panMain.Size;
            // The form is made a child control that fills panMain instead of a separate window.
            form.TopLevel = false;
            form.Parent = MainForm.panMain;
            form.Dock = DockStyle.Fill;
            //界面更替
            form.Show();
            if (InnerForm != null)
            {
                InnerForm.Close();
            }
            _innerForm = form;
        }
        public static FrmMainParent CreatForm(String formType)
        {
            if (String.IsNullOrEmpty(formType))
            { return null; }
            try
            {
                // Type.GetType with a name that has no assembly part searches only the calling
                // assembly and the core library. An unknown name gives null, so CreateInstance
                // throws, and the error is rethrown with the form name.
                return (FrmMainParent)Activator.CreateInstance(Type.GetType(formType));
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("创建窗体{0}失败! {1}", formType, e.Message));
            }
        }
        #endregion

        #region 主工作区 - 事项列表--界面交互（工具栏相关功能）

        /// <summary>
        /// 将主窗体显示（最小化清空下）
        /// </summary>
        internal void DisMainWin()
        {
            MainForm.WindowState = FormWindowState.Normal;
            MainForm.Show();
            WinAPI.SetForegroundWindow(MainForm.Handle);

            //***重要：主工作区激发焦点，否则不能显示！
            Application.DoEvents();
            InnerForm.Focus();
        }
        #region 工具栏
        internal void AddToolBtn(EventListParam ts)
        {
            MainForm.AddToolBtn(ts);
        }

        internal void ClearAllToolBtn()
        {
            // Assigning through the setter also saves an empty ToolBtns value before the toolbar
            // is rebuilt.
            ToolBtnsConfig = new List<EventListParam>();
            MainForm.InitToolBtn();
        }
        #endregion
        #region 搜索框
        internal static void ClearSearch()
        {
            MainForm.ClearSearch();
        }
        #endregion

        #endregion

        #region 界面交互 - 工具栏
        //工具栏窗体
        private static FrmDeskTool _frmDeskTool = null;
        public void SetFrmDeskTool(Boolean isDis)
        {
            if (isDis)
            {
                // A closed form is disposed, so a new one is created when the old one is gone.
                if (_frmDeskTool == null || _frmDeskTool.IsDisposed)
                {
                    _frmDeskTool = new FrmDeskTool();
                }
                _frmDeskTool.Show();
            }
            else
            {
                if (_frmDeskTool != null && !_frmDeskTool.IsDisposed)
                {
                    _frmDeskTool.Close();
                }
            }
        }
        private static Boolean _isDisDeskToolWin = true;
        public static Boolean IsDisDeskToolWin
        {
            get
            {
                return _isDisDeskToolWin;
            }
            set
            {
                _isDisDeskToolWin = value;
                // Only the setting is saved here; callers use SetFrmDeskTool to show or close the
                // window.
                new WUIConfig().SaveAppSettings("DisDeskTool", value.ToString());
            }
        }
        #endregion

        #region 桌面工具 - 及其配置
        //隐藏和还原桌面窗口
        internal void DisAllDeskWin(bool isHide)
        {
            try
            {
                // Errors while hiding or showing are swallowed, and the windows after a failing
                // one are not handled.
                foreach (var w in DeskFrmLs)
                {
                    if (isHide)
                    {
                        w.Hide();
                    }
                    else
                    {
                        // Shown without activation, so focus stays where it is.
                        w.ShowNoActivate();
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// 保存桌面工具窗口配置
        /// </summary>
        internal void SaveDeskConfig()
        {
            SaveDeskWinConfig();
            // Assigning the property to itself runs its setter, which writes the current desk tool
            // position and hide flag to appSettings.
            DeskTool = DeskTool;
        }
        #endregion

        #region 桌面窗口 - 界面初始化
        private static IList<FrmDesk> _deskFrmLs;
        /// <summary>
        /// 桌面窗口列表，先设置窗口位置
        /// </summary>
        public static IList<FrmDesk> DeskFrmLs
        {
            get
            {
                if (_deskFrmLs == null)
                {
                    _deskFrmLs = new List<FrmDesk>();
                }
                // Created on first use, so callers never get null.
                return _deskFrmLs;
            }
        }
        private void InitDeskWin()
        {
            // The window list is rebuilt from DeskWinsConfig; the old windows are not closed here,
            // which is why ReDeskWin closes them first.
            DeskFrmLs.Clear();
            //根据桌面工具配置初始化
            foreach (DeskWinConfig t in DeskWinsConfig)
            {
                try
                {
                    // Event lists get the single-event window, and every other list type gets the
                    // list window.
                    if (t.ListParam.ListType == emEventListType.Event)
                    {
                        DeskFrmLs.Add(new FrmDeskEvent(t));
                    }
                    else
                    {
                        DeskFrmLs.Add(new FrmDeskList(t));
                    }
                }
                catch
                { }
            }
        }
        /// <summary>
        /// 重新加载桌面窗口
        /// </summary>
        public void ReDeskWin()
        {
            foreach (var w in DeskFrmLs)
            {
                // Each window is closed before InitDeskWin builds new ones from the saved config.
                w.CloseInApp();//只能Close一次=》在界面中传承一个InAppClose属性为true（指定直接关闭）
            }
            InitDeskWin();
        }
        /// <summary>
        /// 清除所有桌面工具窗口
        /// </summary>
        public void ClearAllDeskWin()
        {
            // Assigning an empty list saves an empty DeskWins value, so ReDeskWin then opens no
            // windows.
            DeskWinsConfig = new List<DeskWinConfig>();
            ReDeskWin();
        }

        #endregion
        //持久化 - 类似用户配置

        /// <summary>
        /// 如果有与指定t相同窗口，则返回，否则返回NULL
        /// </summary>
        internal FrmDesk FindDeskWin(DeskWinConfig t)
        {
            foreach (FrmDesk f in DeskFrmLs)
            {
                // Compared with DeskWinConfig.Equals; the first match is returned.
                if (f.ThisConfig.Equals(t))
                {
                    return f;
                }
            }
            return null;
        }

        /// <summary>
        /// 保存桌面窗口设置 - 仅用于更改了桌面窗口位置、颜色时
        /// </summary>
        internal void SaveDeskWinConfig()
        {
            List<DeskWinConfig> t = new List<DeskWinConfig>();
            foreach (var f in DeskFrmLs)
            {
                // The config is rebuilt in list order from each window's current state, so moves
                // and colour changes are saved.
                t.Add(f.GetConfig());
            }
            DeskWinsConfig = t;
        }

        /// <summary>
        /// 将现有的桌面窗口提前到下一个队列（刚建立的最后漂浮位置）
        /// </summary>
        internal void SetDeskWinLast(FrmDesk f)
        {
            // Moved to the end only if the window was in the list; the list order is the order
            // SaveDeskWinConfig saves.
            if (DeskFrmLs.Remove(f))
            {
                DeskFrmLs.Add(f);
            }
        }

        /// <summary>
        /// 添加桌面窗口
        /// </summary>
        internal void AddDeskWin(Form frm, String factor, emEventListType t)
        {
            DeskWinConfig ts = new DeskWinConfig();
            ts.ListParam.Factor = factor;
            ts.ListParam.ListType = t;
            // Placement runs before the duplicate check, so the position is already set on ts when
            // it is compared.
            SetDeskWinLocation(ts);
            // If an equal config exists, no new window is made; the existing one is made visible
            // if hidden and focused.
            if (new WUIConfig().IsHaveDeskWin(ts))
            {
                WUITool.DisFrmMsg("已有此桌面窗口", frm);
                FrmDesk deskFrm = new WUIConfig().FindDeskWin(ts);
                if (deskFrm != null)
                {
                    if (!deskFrm.Visible)
                    {
                        deskFrm.Visible = true;
                        deskFrm.Show();
                    }
                    deskFrm.Focus();
                }
                return;
            }
            //初始化窗口
            FrmDesk df = null;
            if (ts.ListParam.ListType == emEventListType.Event)
            {
                df = new FrmDeskEvent(ts);
            }
            else
            {
                df = new FrmDeskList(ts);
            }
            DeskFrmLs.Add(df);
            // The new config is added to both lists, and assigning the property to itself runs the
            // setter that saves DeskWins.
            DeskWinsConfig.Add(ts);
            DeskWinsConfig = DeskWinsConfig;
            df.Activate();
            df.BringToFront();
            df.Focus();
            WUITool.DisFrmMsg("添加桌面窗口成功", frm);
        }

        #region 内部功能 - 用于添加桌面的新窗口时设置坐标位置
        private void SetDeskWinLocation(DeskWinConfig ts)
        {
            if (ts.ListParam.ListType == emEventListType.Event)
            {
                // Single-event windows get a fixed 420×250 size; other types keep the size
                // DeskWinConfig starts with.
                ts.DeskWinProp.w = 420;
                ts.DeskWinProp.h = 250;
            }
            // Starts 20 px from the right edge of the work area; for a width of 1920 and w 420, x
            // is 1480.
            ts.DeskWinProp.x = SystemInformation.WorkingArea.Width - ts.DeskWinProp.w - 20;
            int maxY = SystemInformation.WorkingArea.Height - ts.DeskWinProp.h;
            // Each step moves 30 px down and 20 px left while a window is too close. y goes back
            // to 10 past maxY, for example past 790 with a height of 1040 and h 250.
            while (IsHaveLocationDescWin(ts.DeskWinProp.x, ts.DeskWinProp.y))
            {
                //>起始位置
                ts.DeskWinProp.y += 30;
                ts.DeskWinProp.x -= 20;
                if (ts.DeskWinProp.y > maxY)
                {
                    ts.DeskWinProp.y = 10;
                }
            }
        }
        /// <summary>
        /// x,y是否有窗口重叠
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private bool IsHaveLocationDescWin(int x, int y)
        {
            foreach (FrmDesk d in DeskFrmLs)
            {
                Point p = d.Location;
                // A window counts as a clash if either its X or its Y is less than 20 px away.
                // With a window at (1480,0), the point (1480,0) clashes, while (1460,30) does not,
                // since the gaps are exactly 20 and 30.
                if (Math.Abs(p.X - x) < 20 || Math.Abs(d.Location.Y - y) < 20)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// 根据标签更改删除桌面窗口的同时修改标题栏
        /// </summary>
        internal void SetDeskWinAfterTagDo(Tag t, Boolean isDel)
        {
            // On delete, windows for the tag and every child tag are closed, and the
            // self-assignment saves the shortened DeskWins.
            if (isDel)
            {
                DelDeskWin(t);
                DeskWinsConfig = DeskWinsConfig;
                return;
            }
            DeskWinConfig ts = new DeskWinConfig();
            ts.ListParam.Factor = t.UId;
            // A tag window is found by list type Tag and factor equal to the tag's UId, the same
            // key DelDeskWin uses.
            ts.ListParam.ListType = emEventListType.Tag;
            FrmDesk df = FindDeskWin(ts);
            if (df == null)
            {
                return;
            }
            df.Text = "标签:" + t.Name;
        }
        private void DelDeskWin(Tag t)
        {
            // Children go first, so every window in the subtree is closed even when the parent tag
            // has none.
            foreach (Tag sonT in t.ChildTags)
            {
                DelDeskWin(sonT);
            }
            DeskWinConfig ts = new DeskWinConfig();
            ts.ListParam.Factor = t.UId;
            ts.ListParam.ListType = emEventListType.Tag;
            FrmDesk df = FindDeskWin(ts);
            if (df == null)
            {
                return;
            }
            df.Close();
            DeskFrmLs.Remove(df);
            // Removes the config object the window holds; the caller saves the result.
            DeskWinsConfig.Remove(df.ThisConfig);
        }
        /// <summary>
        /// 图标、标签本地持久化配置（应该另建一个表专门放置这些瞬息万变的东西）
        /// </summary>
        private static IList<EventListParam> _toolBtnsConfig;

        /// <summary>
        /// 工具栏按钮的块状传值 格式：
        /// type==param.listtype;tagfactor==param.Factor&
        /// </summary>
        public static IList<EventListParam> ToolBtnsConfig
        {
            get
            {
                return _toolBtnsConfig;
            }
            set
            {
                _toolBtnsConfig = value;
                StringBuilder bsb = new StringBuilder();
                if (value != null)
                {
                    foreach (var t in value)
                    {
                        // Each button becomes "type=<ListType>;factor=<Factor>" and buttons are
                        // joined by '&'. For example, two buttons give
                        // "type=Tag;factor=abc&type=AllEvent;factor=" once the last '&' is
                        // removed.
                        bsb.Append("type=" + t.ListType.ToString() + ";");
                        bsb.Append("factor=" + t.Factor + "&");
                    }
                }
                // The last '&' is cut off; an empty or null list saves an empty string.
                new ConfigSys().UpdateClientConfig("ToolBtns", bsb.Length > 0 ? bsb.Remove(bsb.Length - 1, 1).ToString() : "");
            }
        }
        private IList<EventListParam> InitToolBtnConfig(String toolBtnStr)
        {
            // Blank pieces are skipped, and each remaining piece is parsed by the EventListParam
            // string constructor. A null argument throws, which InitConfig reports.
            String[] dws = toolBtnStr.Split('&');
            List<EventListParam> t = new List<EventListParam>();
            foreach (String str in dws)
            {
                if (!string.IsNullOrWhiteSpace(str))
                {
                    t.Add(new EventListParam(str));
                }
            }

            return t;
        }
        /// <summary>
        /// 检查有没有指定的工具栏配置
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public Boolean IsHaveToolBtn(EventListParam t)
        {
            // Matched with EventListParam.Equals against every saved button.
            foreach (var l in ToolBtnsConfig)
            {
                if (t.Equals(l))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 桌面工具窗口
        /// </summary>
        private static DeskWinParam _deskTool;
        public static DeskWinParam DeskTool
        {
            get
            {
                return _deskTool;
            }
            set
            {
                _deskTool = value;
                // Saved as "x,y,hide" with hide as 1 or 0, for example "100,200,0".
                String str = _deskTool.x.ToString() + "," + _deskTool.y.ToString() + "," + (_deskTool.hide ? "1" : "0");
                new WUIConfig().SaveAppSettings("DeskTool", str);
            }
        }
        private void InitDeskToolConfig(String s)
        {
            _deskTool = new DeskWinParam();
            // With no stored value the desk tool keeps the defaults of a new DeskWinParam.
            if (String.IsNullOrWhiteSpace(s))
            {
                return;
            }
            String[] strs = s.Split(',');
            // Expects exactly the x,y,hide form written by the DeskTool setter; a value with fewer
            // parts or a non-number throws, and InitWinConfig does not catch it.
            _deskTool.x = int.Parse(strs[0]);
            _deskTool.y = int.Parse(strs[1]);
            _deskTool.hide = strs[2] == "1" ? true : false;
        }

        /// <summary>
        /// 另外一个桌面配置窗口 - 块状传值
        /// </summary>
        private static IList<DeskWinConfig> _deskWinsConfig;
        public static IList<DeskWinConfig> DeskWinsConfig
        {
            get
            {
                return _deskWinsConfig;
            }
            set
            {
                _deskWinsConfig = value;
                StringBuilder bsb = new StringBuilder();
                if (value != null)
                {
                    foreach (var t in value)
                    {
                        // Each window is written as key=value pairs joined by ';' and windows are
                        // joined by '&'. The colour is saved as "R,G,B", so alpha is not kept.
                        bsb.Append("type=" + t.ListParam.ListType.ToString() + ";");
                        bsb.Append("factor=" + t.ListParam.Factor + ";");
                        bsb.Append("orderfield=" + t.OrderParam.OrderField.ToString() + ";");
                        bsb.Append("orderdir=" + t.OrderParam.OrderDir.ToString() + ";");
                        bsb.Append("x=" + t.DeskWinProp.x.ToString() + ";");
                        bsb.Append("y=" + t.DeskWinProp.y.ToString() + ";");
                        bsb.Append("w=" + t.DeskWinProp.w.ToString() + ";");
                        bsb.Append("h=" + t.DeskWinProp.h.ToString() + ";");
                        bsb.Append("hide=" + (t.DeskWinProp.hide ? "1" : "0") + ";");
                        Color c = t.DeskWinProp.backColor;
                        bsb.Append("backcolor=" + c.R.ToString() + "," + c.G.ToString() + "," + c.B.ToString() + "&");
                    }
                }
                // The last '&' is cut off; a null or empty list saves an empty string.
                new ConfigSys().UpdateClientConfig("DeskWins", bsb.Length > 0 ? bsb.Remove(bsb.Length - 1, 1).ToString() : "");
            }
        }
        private IList<DeskWinConfig> InitDeskWinConfig(String deskConfigStr)
        {
            // Each piece between '&' is parsed by the DeskWinConfig string constructor, and blank
            // pieces are skipped.
            String[] dws = deskConfigStr.Split('&');
            List<DeskWinConfig> t = new List<DeskWinConfig>();
            foreach (String str in dws)
            {
                if (!string.IsNullOrWhiteSpace(str))
                {
                    t.Add(new DeskWinConfig(str));
                }
            }

            return t;
        }
        /// <summary>
        /// 检查有没有指定的桌面窗口配置
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public Boolean IsHaveDeskWin(DeskWinConfig t)
        {
            // Checks the saved configs, not the open windows, with DeskWinConfig.Equals.
            foreach (var l in DeskWinsConfig)
            {
                if (t.Equals(l))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 更改标签树的状态（同时持久化保存）
        /// </summary>
        public static NameValueCollection TagTreeStatus
        {
            get
            {
                return WUIConfig._tagTreeStatus;
            }
            set
            {
                // Null only empties the collection in memory; nothing is written, so the stored
                // value stays.
                if (value == null)
                {
                    _tagTreeStatus.Clear();
                    return;
                }
                // A copy of the passed collection is kept, so later changes to the caller's object
                // are not saved.
                WUIConfig._tagTreeStatus = new NameValueCollection(value);
                StringBuilder sb = new StringBuilder();
                for (int i = _tagTreeStatus.Count, j = 0; j < i; j++)
                {
                    // Written as "key,value;" for each entry, trailing ';' included, for example
                    // "a,1;b,0;". InitTreeStatus skips the empty last piece.
                    sb.Append(_tagTreeStatus.GetKey(j) + "," + _tagTreeStatus[j] + ";");
                }
                new ConfigSys().UpdateClientConfig("TagTreeStatus", sb.ToString());
            }
        }
        private void InitTreeStatus(String s)
        {
            _tagTreeStatus.Clear();
            if (string.IsNullOrWhiteSpace(s))
            {
                return;
            }
            String[] strs = s.Split(';');
            foreach (String str in strs)
            {
                String[] kv = str.Split(',');
                if (kv.Length < 2)
                {
                    // Pieces without a comma, such as the empty one after the last ';', are
                    // skipped.
                    continue;
                }
                _tagTreeStatus.Add(kv[0], kv[1]);
            }
        }
        #region 后台 - 重新建立标签缓存
        public static event EventHandler OnRefreshLoopsTime;
        private BackgroundWorker RebulidTagCacheBackWorker; //重建标签Cache的线程
        private void StartRebulidTagCacheLoops()
        {
            // A new worker is made each time StartSys runs; it then keeps itself going through its
            // completed handler.
            RebulidTagCacheBackWorker = new BackgroundWorker();
            RebulidTagCacheBackWorker.DoWork += new DoWorkEventHandler(RebulidTagCacheBackWorker_DoWork);
            RebulidTagCacheBackWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RebulidTagCacheBackWorker_RunWorkerCompleted);
            //运行线程
            RebulidTagCacheBackWorker.RunWorkerAsync();
        }
        void RebulidTagCacheBackWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // RefreshInv is read when each wait begins, so a change applies from the next cycle.
            Thread.Sleep(60000 * RefreshInv);
        }
        void RebulidTagCacheBackWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Application.DoEvents();
            // Setting the cache to null makes TagSys rebuild it when it is next needed, and
            // listeners are told through OnRefreshLoopsTime.
            TagSys.TagCache = null;
            if (OnRefreshLoopsTime != null)
            {
                OnRefreshLoopsTime(null, EventArgs.Empty);
            }
            // Starting again from the completed handler makes the wait and clear repeat for the
            // life of the worker.
            RebulidTagCacheBackWorker.RunWorkerAsync();
        }
        #endregion

        //添加和更新配置文件的一个函数 - 用于代码编写
        private object lockConfig = new object();  //用于互斥，否则会很乱
        /// <summary> 
        /// 添加和更新配置文件的一个函数 
        /// </summary> 
        /// <param name="key">要写入的key值 </param> 
        /// <param name="value">要写入的value值 </param> 
        public void SaveAppSettings(string key, string value)
        {
            lock (lockConfig)
            {
                System.Configuration.Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // An existing key is removed before adding, since Add on an existing key would not
                // replace its value.
                if (cfa.AppSettings.Settings[key] != null)
                {
                    cfa.AppSettings.Settings.Remove(key);
                }
                cfa.AppSettings.Settings.Add(key, value);
                cfa.Save(ConfigurationSaveMode.Modified);
                // Without this refresh ConfigurationManager.AppSettings would keep returning the
                // values it read first.
                ConfigurationManager.RefreshSection("appSettings");
            }
        }
        /// <summary>
        /// 添加和更新配置文件的一个函数 
        /// </summary> 
        /// <param name="v">要写入的value值 </param> 
        /// 
        public void SaveAppSettings(NameValueCollection v)
        {
            lock (lockConfig)
            {
                System.Configuration.Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // All keys are written into the opened file and saved once, so the main window
                // values land in one write.
                foreach (String key in v.AllKeys)
                {
                    if (cfa.AppSettings.Settings[key] != null)
                    {
                        cfa.AppSettings.Settings.Remove(key);
                    }
                    cfa.AppSettings.Settings.Add(key, v[key]);
                }
                cfa.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            }
        }
    }

}
