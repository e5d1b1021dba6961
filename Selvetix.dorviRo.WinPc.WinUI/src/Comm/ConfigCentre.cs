/*
 * Holds the application's configuration and window state, nearly all of it in static members, so
 * separate ConfigCentre instances share it. Machine-wide settings are read from and written to the
 * executable's appSettings, and per-user settings go through ConfigSys, which works on a per-user
 * database file. Startup runs in this order: InitPath, then InitWinConfig (account list, desk tool
 * position, main window geometry), then InitConfig for one user (database, client and user config,
 * time zone, tag tree state, default view, desktop windows and toolbar buttons), then StartSys.
 * The desktop window and toolbar lists are static lists whose setters serialize the whole list
 * into ConfigSys, so code that changes a list in place assigns it to itself to save it. The class
 * also tracks the main form, its hosted inner form and the desktop forms, and raises static events
 * when the time zone, the first weekday or the refresh loop changes.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Configuration;
using System.Collections.Specialized;
using System.IO;
using Selvetix.dorviRo.WinPc.WinUI.ThingList;
using System.Drawing;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using System.Threading;
using System.Linq;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{

    internal sealed class ConfigCentre
    {
        #region 构造、启动系统

        public ConfigCentre()
        {
        }

        internal const int POPUP_MAX_HEIGHT = 210;              //弹出框的最大高度参数
        internal const string TtDB_Path = @"bin\dorviRo.db";            //记录系统的配置

        private const string WebUrl = "http://www.eventdesk.example/";

        /// <summary>
        /// Key names in the executable's appSettings section. Most are read through GetString and
        /// written through SaveAppSettings, but InitWinConfig reads KEY_DeskTool, KEY_WinSize,
        /// KEY_WinLocation and KEY_IsWinMax directly.
        /// </summary>
        private const string KEY_DefUser = "DefUser";
        private const string KEY_SysLastUpDate = "SysUpLastDate";
        private const string KEY_GetNoticeDate = "GetNoticeDate";
        private const string KEY_FirstInit = "FirstInit";
        private const string KEY_DisDeskTool = "DisDeskTool";
        private const string KEY_AlarmWav = "AlarmWav";
        private const string KEY_RefreshInv = "RefreshInv";
        private const string KEY_ThingEditFormSize = "ThingEditFormSize";
        private const string KEY_WinSize = "WinSize";
        private const string KEY_WinLocation = "WinLocation";
        private const string KEY_IsWinMax = "IsWinMax";
        private const string KEY_IsExit = "IsExit";
        private const string KEY_HotkeyAddEvent = "HotkeyAddEvent";
        private const string KEY_HotKeyOpenMainFrm = "HotkeyOpenMainFrm";
        private const string KEY_DeskTool = "DeskTool";

        /// <summary>
        /// Needs InitConfig to have run for a user, because InitDeskWin walks DeskWinsConfig and
        /// the refresh loop reads RefreshInv. The desk tool is shown first when enabled, then the
        /// desktop windows are built, then the alarm, the WUITool account check, the ThingHelper
        /// recurring build and the tag cache loop are started.
        /// </summary>
        internal void StartSys()
        {
            // A missing key is written back as "True" by GetString, so on a first run the desk
            // tool is shown.
            if (IsDisDeskToolWin)
            {
                SetFrmDeskTool(true);
            }

            // 启动时建使用桌面窗口
            InitDeskWin();

            //创建系统
            new AlarmHelper().StartAlarm();
            new WUITool().BeginUpdateSys_CheckAccountEndDate();
            new ThingHelper().StartBuildRecuEvNext();
            // The loop is kept in an instance field, so it belongs to whichever ConfigCentre
            // object called StartSys.
            StartRebulidTagCacheLoops();
        }

        /// <summary>
        /// 初始化程序路径和版本
        /// </summary>
        internal void InitPath()
        {
            Log.AppPath = Application.StartupPath;
            ConfigSys.AppVer = Application.ProductVersion;
        }

        internal void InitDBConn(string dbPath)
        {
            new ConfigSys().InitDBConn(dbPath);
        }

        internal bool IsNullDb()
        {
            return new ConfigSys().IsNullDb();
        }

        internal bool InitNewDb()
        {
            return new ConfigSys().InitNewDb();
        }

        /// <summary>
        /// 切换用户账户
        /// </summary>
        /// <param name="userEmail"></param>
        /// <returns></returns>
        internal bool ChangeUserAccount(string userEmail)
        {
            // The two emails are compared case-insensitively by lowering both, so switching to the
            // account already in use returns false without doing anything.
            if (UserVerify.UserEmail.ToLower() == userEmail.ToLower())
            {
                return false;
            }

            string oldEmail = UserVerify.UserEmail;
            // Fails when the email has no local .db file. On success the database connection
            // points at the target user and UserVerify holds that user's stored credentials, which
            // the login dialog then works with.
            if (!SetTempConfigForLogin(userEmail))
            {
                return false;
            }

            // Sync is stopped before the dialog is shown and is restarted by SetAndStarAutoSync at
            // the end of the success path.
            MainForm.CancelSync();
            if (new FrmLogon(FrmLogon.emLoginType.ChangeAccount).ShowDialog() != DialogResult.OK)
            {
                // A cancelled dialog switches the database and UserVerify back to the previous
                // account.
                SetTempConfigForLogin(oldEmail);
                return false;
            }

            // The old account's database is selected again before the hosted form is closed, so
            // the form closes while the old data is active; InitConfig below then switches to the
            // new user. Clearing _innerForm makes the next SetInnerForm call build a fresh form.
            if (InnerForm != null)
            {
                SetTempConfigForLogin(oldEmail);
                _innerForm.Close();
                _innerForm = null;
            }

            TagSys.SetCacheNullNotTagHandled();
            // Full per-user load for the new account, done before the main form and data reload so
            // that they read the new configuration.
            InitConfig(userEmail);
            MainForm.ReLoad();
            new WUITool().DoDataReload();
            new ThingHelper().StartBuildRecuEvNext();
            MainForm.SetAndStarAutoSync();
            return true;
        }

        /// <summary>
        /// Reused for every cycle of the refresh loop; StartRebulidTagCacheLoops creates it once.
        /// </summary>
        private BackgroundWorker RebulidTagCacheBackWorker;
        /// <summary>
        /// A self-rearming timer. DoWork only sleeps on a pool thread, and the completed handler,
        /// which BackgroundWorker raises on the UI thread when the worker was started from it, does
        /// the refresh and starts the worker again.
        /// </summary>
        private void StartRebulidTagCacheLoops()
        {
            RebulidTagCacheBackWorker = new BackgroundWorker();
            RebulidTagCacheBackWorker.DoWork += RebulidTagCacheBackWorker_DoWork;
            RebulidTagCacheBackWorker.RunWorkerCompleted += RebulidTagCacheBackWorker_RunWorkerCompleted;
            RebulidTagCacheBackWorker.RunWorkerAsync();
        }

        private void RebulidTagCacheBackWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // RefreshInv is read again each cycle, so a changed interval takes effect on the next
            // sleep. With the default 30 the sleep is 1000*60*30 = 1,800,000 ms.
            System.Threading.Thread.Sleep(1000 * 60 * RefreshInv);
        }

        private void RebulidTagCacheBackWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Application.DoEvents();
            TagSys.ReSetTagCacheTodoNum();
            // Subscribers are notified after the tag cache counter reset, with a null sender.
            if (OnRefreshLoopsTime != null)
            {
                OnRefreshLoopsTime(null, EventArgs.Empty);
            }
            // Restarting is allowed here because BackgroundWorker clears its busy flag before
            // raising RunWorkerCompleted. The loop goes on for as long as the handler completes.
            RebulidTagCacheBackWorker.RunWorkerAsync();
        }

        /// <summary>
        /// These events are static, so subscribers stay reachable for the life of the process
        /// unless they unsubscribe. TimeZoneChanged and WeekOneDayChanged are raised with a null
        /// sender and null args.
        /// </summary>
        public static event EventHandler TimeZoneChanged;
        public static event EventHandler WeekOneDayChanged;

        public static event EventHandler OnRefreshLoopsTime;

        #endregion

        #region 主窗体处理

        /// <summary>
        /// 获取主窗体
        /// </summary>
        public static FrmMain MainForm
        {
            // Creates FrmMain lazily on first read. Setting the property to null makes the next
            // read create a new form.
            get
            {
                if (_mainForm == null)
                {
                    _mainForm = new FrmMain();
                }
                return _mainForm;
            }
            set { _mainForm = value; }
        }

       
        private static FrmMain _mainForm;//主窗体=除桌面窗体外的所有窗体的顶级父类
        private static FrmMainParent _innerForm;//当前具体的窗体，如主窗体中的日志、标签、联系人等等

        /// <summary>
        /// 获取主窗体中当前显示的子窗体
        /// </summary>
        public static FrmMainParent InnerForm
        {
            get { return _innerForm; }
        }

        /// <summary>
        /// 设置主窗体中当前显示的子窗体
        /// </summary>
        /// <param name="frmClassName"></param>
        public static void SetInnerForm(string frmClassName)
        {
            // Null or empty names are ignored, and asking for the type already shown does nothing,
            // so the view keeps its state. The name must be a full type name that Type.GetType can
            // resolve, for example a namespace-qualified class from this assembly.
            if (string.IsNullOrEmpty(frmClassName)) return;
            if (InnerForm != null && InnerForm.GetType().FullName.Equals(frmClassName)) return;

            // The new form is sized, embedded and shown before the old one is closed, so the panel
            // always holds a form.
            FrmMainParent frm = CreatForm(frmClassName);
            frm.Size = MainForm.panMain.Size;
            // TopLevel has to be false before Parent is set: WinForms refuses to add a top-level
            // form as a child control.
            frm.TopLevel = false;
            frm.Parent = MainForm.panMain;
            frm.Dock = DockStyle.Fill;
            frm.Show();

            if (InnerForm != null) InnerForm.Close();
            _innerForm = frm;
        }

        /// <summary>
        /// Returns null for an empty name. An unresolvable name (Type.GetType returns null, so
        /// CreateInstance throws), a type without a parameterless constructor, or a type not
        /// derived from FrmMainParent all end in a plain Exception carrying the type name and the
        /// inner message.
        /// </summary>
        public static FrmMainParent CreatForm(string formType)
        {
            if (string.IsNullOrEmpty(formType)) return null;
            try
            {
                return (FrmMainParent)Activator.CreateInstance(Type.GetType(formType));
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("创建窗体{0}失败! {1}", formType, e.Message));
            }
        }


        /// <summary>
        /// 激活主窗体
        /// </summary>
        internal void DisMainWin()
        {
            // Restores a minimized window before Show, then asks Windows through
            // SetForegroundWindow to bring it to the front. DoEvents lets the restore be processed
            // before focus passes to the hosted form.
            MainForm.WindowState = FormWindowState.Normal;
            MainForm.Show();
            WinAPI.SetForegroundWindow(MainForm.Handle);

            Application.DoEvents();
            if (InnerForm != null)
            {
                InnerForm.Focus();
            }
        }

        /// <summary>
        /// 在主窗体中添加一个工具按钮
        /// </summary>
        /// <param name="ts"></param>
        internal void AddToolBtn(ThingListParam ts)
        {
            MainForm.AddToolBtn(ts);
        }

        /// <summary>
        /// 清除所有工具按钮
        /// </summary>
        internal void ClearAllToolBtn()
        {
            // Goes through the ToolBtnsConfig setter, which also writes an empty string to
            // ConfigSys.ToolBtns, before the main form rebuilds its buttons from the now empty
            // list.
            ToolBtnsConfig = new List<ThingListParam>();
            MainForm.InitToolBtn();
        }

        internal static void ClearSearch()
        {
            MainForm.ClearSearch();
        }

        #endregion

        #region 桌面窗体各种处理

        /// <summary>
        /// 设置桌面工具窗体显示或关闭
        /// </summary>
        /// <param name="isDis"></param>
        public void SetFrmDeskTool(bool isDis)
        {
            // Showing reuses the existing form unless there is none or it was disposed, in which
            // case a new one is created. Closing a shown modeless form disposes it, so after a
            // hide the next show builds a new instance.
            if (isDis)
            {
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

        /// <summary>
        /// Static, so any ConfigCentre instance can close a desk tool that another instance opened.
        /// </summary>
        private static FrmDeskTool _frmDeskTool = null;  //桌面小工具

        /// <summary>
        /// os是否现实所有的桌面窗体
        /// </summary>
        /// <param name="isHide"></param>
        internal void DisAllDeskWin(bool isHide)
        {
            // Shows forms without activating them. The try surrounds the whole loop, so an
            // exception on one form silently skips all forms after it.
            try
            {
                foreach (FrmDesk frm in ConfigCentre.DeskFrmLs)
                {
                    if (isHide)
                    {
                        frm.Hide();
                    }
                    else
                    {
                        frm.ShowNoActivate();
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 保存桌面设置
        /// </summary>
        internal void SaveDeskConfig()
        {
            // Captures every desktop form's current config, which the setter saves. DeskTool is
            // then assigned to itself only to run its setter and save the desk tool position.
            // Needs InitWinConfig to have run first, because that setter dereferences _deskTool.
            SaveDeskWinConfig();
            DeskTool = DeskTool;
        }

        /// <summary>
        /// List order matters: SetDeskWinLast moves a form to the end, and SaveDeskWinConfig saves
        /// the configs in this order.
        /// </summary>
        private static IList<FrmDesk> _deskFrmLs;

        /// <summary>
        /// 获取桌面中具体的窗体列表
        /// </summary>
        public static IList<FrmDesk> DeskFrmLs
        {
            get
            {
                if (_deskFrmLs == null)
                {
                    _deskFrmLs = new List<FrmDesk>();
                }
                return _deskFrmLs;
            }
        }

        /// <summary>
        /// 加载桌面窗体
        /// </summary>
        private void InitDeskWin()
        {
            // Clears the list without closing the forms in it; ReDeskWin closes them first. Event
            // lists get FrmDeskEvent and every other list type gets FrmDeskList. If DeskWinsConfig
            // is still null, or a form fails to build, the catch ends the loop quietly and keeps
            // whatever was added so far.
            DeskFrmLs.Clear();
            try
            {
                //创建桌面窗体
                foreach (DeskWinConfig ts in DeskWinsConfig)
                {
                    if (ts.ListParam.ListType == emEventListType.Event)
                    {
                        DeskFrmLs.Add(new FrmDeskEvent(ts));
                    }
                    else
                    {
                        DeskFrmLs.Add(new FrmDeskList(ts));
                    }

                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 重新加载桌面窗体
        /// </summary>
        public void ReDeskWin()
        {
            // Each form is closed through CloseInApp, then the list is rebuilt from
            // DeskWinsConfig.
            foreach (FrmDesk f in DeskFrmLs)
            {
                f.CloseInApp();
            }
            InitDeskWin();
        }

        /// <summary>
        /// 清空桌面窗体
        /// </summary>
        public void ClearAllDeskWin()
        {
            // The setter saves an empty string. ReDeskWin then closes every form and rebuilds from
            // the empty list, leaving no desktop windows.
            DeskWinsConfig = new List<DeskWinConfig>();
            ReDeskWin();
        }

        /// <summary>
        /// 查找指定桌面窗体
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        internal FrmDesk FindDeskWin(DeskWinConfig t)
        {
            // Matches by DeskWinConfig.Equals. Callers pass a fresh config with only ListType,
            // Factor and, in AddDeskWin, a computed position set, so a lookup finds a form only
            // when Equals matches on the fields those configs carry.
            foreach (FrmDesk f in DeskFrmLs)
            {
                if (f.ThisConfig.Equals(t))
                {
                    return f;
                }
            }
            return null;
        }

        /// <summary>
        /// 保存所有桌面窗体的配置
        /// </summary>
        internal void SaveDeskWinConfig()
        {
            // Rebuilds the config list from each live form's GetConfig, in DeskFrmLs order, and
            // assigns it so the setter writes ConfigSys.DeskWins.
            List<DeskWinConfig> ls = new List<DeskWinConfig>();
            foreach (FrmDesk f in DeskFrmLs)
            {
                ls.Add(f.GetConfig());
            }
            DeskWinsConfig = ls;
        }


        /// <summary>
        /// 将此桌面窗口移动最后面 当 移动时
        /// </summary>
        /// <param name="f"></param>
        internal void SetDeskWinLast(FrmDesk f)
        {
            // Remove returns false for a form not in the list, so an unknown form is never added.
            if (DeskFrmLs.Remove(f))
            {
                DeskFrmLs.Add(f);
            }
        }

        /// <summary>
        /// 添加桌面窗体
        /// </summary>
        /// <param name="factor"></param>
        /// <param name="t"></param>
        internal void AddDeskWin(Form frm, string factor, emEventListType t)
        {
            // Builds a config for the requested list and gives it a free position. Then either the
            // matching existing window is brought up, or a new one is created and registered.
            DeskWinConfig config = new DeskWinConfig();
            config.ListParam.Factor = factor;
            config.ListParam.ListType = t;

            SetDeskWinLocation(config);
            // The new ConfigCentre instances read the same static lists as this one.
            if (new ConfigCentre().IsHaveDeskWin(config))
            {
                WUITool.DisFrmMsg("已有此桌面窗口", frm);

                // desk can be null when the config list has an entry but no live form matches it;
                // in that case only the message is shown.
                FrmDesk desk = new ConfigCentre().FindDeskWin(config);
                if (desk != null)
                {
                    if (!desk.Visible)
                    {
                        desk.Visible = true;
                        desk.Show();
                    }
                    desk.Focus();
                }
            }
            else
            {
                FrmDesk f = null;
                if (config.ListParam.ListType == emEventListType.Event)
                {
                    f = new FrmDeskEvent(config);
                }
                else
                {
                    f = new FrmDeskList(config);
                }

                // The form and its config are added to both lists. Assigning DeskWinsConfig to
                // itself runs the setter, which serializes the new entry; an in-place Add alone
                // would not save it.
                DeskFrmLs.Add(f);
                DeskWinsConfig.Add(config);
                DeskWinsConfig = DeskWinsConfig;
                f.Activate();
                f.BringToFront();
                f.Focus();
                WUITool.DisFrmMsg("添加桌面窗口成功", frm);
            }
        }

        /// <summary>
        /// 获取添加的桌面窗体的位置
        /// </summary>
        /// <param name="ts"></param>
        /// <returns></returns>
        private void SetDeskWinLocation(DeskWinConfig ts)
        {
            // Event windows get a fixed 420x250 size; other list types keep DeskWinConfig's
            // default size. x starts 20 px left of the right edge of the primary screen's working
            // area: on a 1920-wide area with w=420, x = 1920-420-20 = 1480. Each clash moves the
            // candidate 30 px down and 20 px left, and y wraps back to 10 once it passes bottomY
            // (working-area height minus h).
            if (ts.ListParam.ListType == emEventListType.Event)
            {
                ts.DeskWinProp.w = 420;
                ts.DeskWinProp.h = 250;
            }

            ts.DeskWinProp.x = SystemInformation.WorkingArea.Width - ts.DeskWinProp.w - 20;
            int bottomY = SystemInformation.WorkingArea.Height - ts.DeskWinProp.h;
            while (IsHaveLocationDescWin(ts.DeskWinProp.x, ts.DeskWinProp.y))
            {
                ts.DeskWinProp.y += 30;
                ts.DeskWinProp.x -= 20;

                if (ts.DeskWinProp.y > bottomY)
                {
                    ts.DeskWinProp.y = 10;
                }
            }
        }

        /// <summary>
        /// 是否已有此位置的桌面窗口在展现
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private bool IsHaveLocationDescWin(int x, int y)
        {
            // A form counts as occupying the spot when either its X or its Y is within 19 px of
            // the candidate, not only when both are. For example, a form at (1480, 600) blocks a
            // candidate at (1490, 10).
            foreach (FrmDesk f in DeskFrmLs)
            {
                Point p = f.Location;
                if (Math.Abs(p.X - x) < 20 || Math.Abs(f.Location.Y - y) < 20)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 在标签处理后立即更新桌面窗体 如果删除标签就删除桌面窗体中的标签
        /// </summary>
        /// <param name="t"></param>
        internal void SetDeskWinAfterTagDo(Tag t, bool isDel)
        {
            // On delete, the windows of the tag and of all its descendants are removed, and
            // DeskWinsConfig is assigned to itself to save the shortened list. Otherwise an open
            // window for the tag only gets its caption rebuilt from the tag prefix and the tag's
            // current name.
            if (isDel)
            {
                DelDeskWin(t);
                DeskWinsConfig = DeskWinsConfig;
            }
            else
            {
                DeskWinConfig config = new DeskWinConfig();
                config.ListParam.Factor = t.TagId;
                config.ListParam.ListType = emEventListType.Tag;
                FrmDesk f = FindDeskWin(config);

                if (f == null)
                {
                    return;
                }

                f.Text = "标签:" + t.Name;
            }
        }

        /// <summary>
        /// 删除标签时如果有其打开的桌面窗体一并删除
        /// </summary>
        /// <param name="t"></param>
        private void DelDeskWin(Tag t)
        {
            // Recurses into ChildTags first, so descendant windows close before the parent's. Each
            // match is closed and removed from DeskFrmLs and from the config list. Saving is left
            // to the caller.
            foreach (Tag tag in t.ChildTags)
            {
                DelDeskWin(tag);
            }

            DeskWinConfig config = new DeskWinConfig();
            config.ListParam.Factor = t.TagId;
            config.ListParam.ListType = emEventListType.Tag;
            FrmDesk f = FindDeskWin(config);
            if (f != null)
            {
                f.Close();
                DeskFrmLs.Remove(f);
                // List.Remove uses Equals, so this removes the first entry equal to the form's
                // ThisConfig.
                DeskWinsConfig.Remove(f.ThisConfig);
            }
        }

        #endregion

        #region 读取和设置用户配置

        public static IList<string> UserAccounts
        {
            get
            {
                // Returns the live list that InitAccounts refills, not a copy.
                return userAccounts;
            }
        }

        /// <summary>
		///  本地的用户电子邮件列表（用于登录界面）
		/// </summary>
		private static IList<string> userAccounts = new List<string>();

        /// <summary>
        /// 刷新本地的用户电子邮件列表
        /// </summary>
        internal void InitAccounts()
        {
            // Each *.db file in the data folder under the startup path counts as one local
            // account. The file name minus its last three characters (".db") is taken as the
            // email, so "user.db" gives "user". GetFiles throws if the data folder does not exist.
            userAccounts.Clear();
            //新建目录  
            DirectoryInfo theFolder = new DirectoryInfo(Application.StartupPath + @"\data");
            //遍历文件  
            FileInfo[] fileArr = theFolder.GetFiles("*.db");
            foreach (FileInfo file in fileArr)
            {
                userAccounts.Add(file.Name.Remove(file.Name.Length - 3));
            }
        }

        public static string ProUrl
        {
            get { return WebUrl; }
        }

        /// <summary>
		/// 同步服务地址
		/// </summary>
		public static string SyncUrl
        {
            get { return "http://www.eventdesk.example/Sync/UserSync107.ashx"; }
        }

        /// <summary>
        /// 用户验证地址
        /// </summary>
        public static string UserVerifyUrl
        {
            get { return "http://www.eventdesk.example/Account/UserVerify.ashx"; }
        }
        /// <summary>
        /// 同步状态验证地址
        /// </summary>
        public static string SyncVerifyUrl
        {
            get { return "http://www.eventdesk.example/Sync/UserSyncVerify106.ashx"; }
        }
        /// <summary>
        /// 重置用户密码地址
        /// </summary>
        public static string ResetPwUrl
        {
            get { return "http://www.eventdesk.example/Account/Lostpw.aspx"; }
        }

        public static string RegUrl
        {
            get { return "http://www.eventdesk.example/Account/Register.aspx"; }
        }

        public static string ErrSubUrl
        {
            get { return "http://www.eventdesk.example/Error/ErrorAccept.aspx"; }
        }

        public static string AskUrl
        {
            get { return "http://www.eventdesk.example/Help/Ask.aspx"; }
        }

        public static string HelpUrl
        {
            get { return "http://www.eventdesk.example/Help/Help.aspx"; }
        }

        public static string HelpTagUrl
        {
            get { return "http://www.eventdesk.example/Help/Help.aspx?#h3"; }
        }


        public static string BuyUrl
        {
            // The only address here given as a path without scheme and host.
            get { return "/User/Buy.aspx"; }
        }

        public static string ToUrl
        {
            get { return "http://www.eventdesk.example/Account/to.aspx"; }
        }

        public static string NoticeUrl
        {
            get { return "http://www.eventdesk.example/Notice/GetNotice.ashx"; }
        }


        internal static string DBPath
        {
            // The relative database path last set by InitConfig or SetTempConfigForLogin; empty
            // until one of them runs.
            get { return ConfigCentre.dbPtah; }
        }




        /// <summary>
        /// 初始化窗体类型的配置
        /// </summary>
        internal void InitWinConfig()
        {
            // The account list is refreshed first. The window settings are then read straight from
            // AppSettings rather than through GetString, so missing keys are not written back and
            // the field defaults below stay in effect.
            InitAccounts();

            NameValueCollection sConfig = ConfigurationManager.AppSettings;

            // Must run before anything reads or assigns DeskTool, because it creates _deskTool.
            InitDeskToolConfig(sConfig[KEY_DeskTool]);

            if (!string.IsNullOrWhiteSpace(sConfig[KEY_WinSize]))
            {
                WinSize = sConfig[KEY_WinSize];
            }

            if (!string.IsNullOrWhiteSpace(sConfig[KEY_WinLocation]))
            {
                WinLocation = sConfig[KEY_WinLocation];
            }

            if (!string.IsNullOrWhiteSpace(sConfig[KEY_IsWinMax]))
            {
                IsWinMax = sConfig[KEY_IsWinMax];
            }

        }

        /// <summary>
        /// Serializes the open, modify, save and refresh sequence in both SaveAppSettings
        /// overloads, so writes from different threads do not interleave. Reads through GetString
        /// take no lock.
        /// </summary>
        private static object lockConfig = new object();
        private static string dbPtah = "";//连接数据库的路径

        /// <summary>
        /// Text in "w,h", "x,y" and bool form. SaveMainFrmCinfig writes the same formats to
        /// appSettings but does not update these fields.
        /// </summary>
        internal static string WinSize = "1100,600";
        internal static string WinLocation = "15,50";
        internal static string IsWinMax = "False";

        public static string DefUser
        {
            get { return GetString(KEY_DefUser, ""); }
            set { SaveAppSettings(KEY_DefUser, value); }
        }

        public static string SysLastUpDate
        {
            get { return GetString(KEY_SysLastUpDate, ""); }
            set { SaveAppSettings(KEY_SysLastUpDate, value); }
        }

        public static DateTime LastGetNoticeDate
        {
            get
            {
                DateTime d = DateTime.Now;
                // The value is saved with the "D" long-date pattern, which has no time part, so it
                // reads back as midnight of that day. A missing key is first written with
                // DateTimeSys.ToISOString(Now).
                DateTime.TryParse(GetString(KEY_GetNoticeDate, DateTimeSys.ToISOString(DateTime.Now)), out d);
                return d;
            }
            set
            {
                SaveAppSettings(KEY_GetNoticeDate, value.ToString("D"));
            }
        }

        public static bool IsFirstInit
        {
            // Stored as "1" or "0"; any other text reads as false.
            get { return GetString(KEY_FirstInit, "0") == "1"; }
            set { SaveAppSettings(KEY_FirstInit, value ? "1" : "0"); }
        }

        /// <summary>
        /// 是否使用桌面工具窗体
        /// </summary>
        public static bool IsDisDeskToolWin
        {
            // bool.Parse accepts only "True" or "False" (case-insensitive, surrounding whitespace
            // allowed) and throws FormatException on any other stored text.
            get { return bool.Parse(GetString(KEY_DisDeskTool, "True")); }
            set { SaveAppSettings(KEY_DisDeskTool, value.ToString()); }
        }

        public static string AlarmWavFile
        {
            get { return GetString(KEY_AlarmWav, "didi.wav"); }
            set { SaveAppSettings(KEY_AlarmWav, value); }
        }

        public static int RefreshInv
        {
            // Minutes between tag cache refresh cycles. The setter raises values below 5 to 5, so
            // 2 is saved as "5".
            get
            {
                int d = 30;
                int.TryParse(GetString(KEY_RefreshInv, "30"), out d);
                return d;
            }
            set
            {
                if (value < 5)
                {
                    value = 5;
                }
                SaveAppSettings(KEY_RefreshInv, value.ToString());
            }
        }

        /// <summary>
        /// 存储设置编辑窗体的大小
        /// </summary>
        public static Size ThingEditFormSize
        {
            // Stored as "w,h". Too few parts or non-numeric text falls back to 1015x465 without
            // rewriting the stored value. The setter replaces a width under 800 with 1000 and a
            // height under 300 with 450, so 700x500 is saved as "1000,500".
            get
            {
                string str = GetString(KEY_ThingEditFormSize, "1015,465");
                string[] temp = str.Split(',');
                try
                {
                    return new Size(int.Parse(temp[0]), int.Parse(temp[1]));
                }
                catch
                {
                    return new Size(1015, 465);
                }
            }
            set
            {
                SaveAppSettings(KEY_ThingEditFormSize, (value.Width < 800 ? 1000 : value.Width) + "," + (value.Height < 300 ? 450 : value.Height));
            }
        }

        /// <summary>
        /// Writes size, location and maximized state in one batched save under the lock, in the
        /// formats InitWinConfig reads back.
        /// </summary>
        internal void SaveMainFrmCinfig(Size s, Point location, bool isMax)
        {
            NameValueCollection sCfg = new NameValueCollection();
            sCfg.Add(KEY_WinSize, s.Width.ToString() + "," + s.Height.ToString());
            sCfg.Add(KEY_WinLocation, location.X.ToString() + "," + location.Y.ToString());
            sCfg.Add(KEY_IsWinMax, isMax.ToString());
            this.SaveAppSettings(sCfg);
        }

        internal static bool IsExit
        {
            // Same bool.Parse rule as IsDisDeskToolWin: text other than True or False throws.
            get { return bool.Parse(GetString(KEY_IsExit, "False")); }
            set { SaveAppSettings(KEY_IsExit, value.ToString()); }
        }

        public static string HotKeyAddEvent
        {
            get { return GetString(KEY_HotkeyAddEvent, "Control + D"); }
            // Saving a new hotkey makes the main form register its hotkeys again at once. Reading
            // MainForm here creates the form if it does not exist yet.
            set { SaveAppSettings(KEY_HotkeyAddEvent, value); ConfigCentre.MainForm.ReRegHotkey(); }
        }

        public static string HotKeyOpenMainFrm
        {
            get { return GetString(KEY_HotKeyOpenMainFrm, "F7"); }
            set { SaveAppSettings(KEY_HotKeyOpenMainFrm, value); ConfigCentre.MainForm.ReRegHotkey(); }
        }

        private static DeskWinParam _deskTool;//桌面小工具的位置和隐藏状态

        /// <summary>
        /// 桌面小工具的配置
        /// </summary>
        public static DeskWinParam DeskTool
        {
            // Saved as "x,y,hide" with hide as 1 or 0, so x=100, y=40, hidden gives "100,40,1".
            // Assigning null throws in the setter.
            get { return _deskTool; }
            set
            {
                _deskTool = value;
                string str = _deskTool.x.ToString() + "," + _deskTool.y.ToString() + "," + (_deskTool.hide ? "1" : "0");
                SaveAppSettings(KEY_DeskTool, str);
            }
        }

        /// <summary>
        /// 初始化桌面小工具的配置
        /// </summary>
        /// <param name="s"></param>
        private void InitDeskToolConfig(string s)
        {
            // An empty or missing value leaves a default DeskWinParam. Otherwise the text needs at
            // least three comma parts with integer x and y, or the indexing or int.Parse throws
            // out of InitWinConfig.
            _deskTool = new DeskWinParam();
            if (string.IsNullOrWhiteSpace(s))
            {
                return;
            }

            string[] arr = s.Split(',');
            _deskTool.x = int.Parse(arr[0]);
            _deskTool.y = int.Parse(arr[1]);
            _deskTool.hide = arr[2] == "1";
        }

        /// <summary>
        /// A missing key is written to the exe config with defaultValue, so reading a setting also
        /// creates it. A present value is trimmed; an existing empty value is returned as empty and
        /// does not get the default.
        /// </summary>
        private static string GetString(string key, string defaultValue)
        {
            string result = ConfigurationManager.AppSettings[key];
            if (result == null)
            {
                SaveAppSettings(key, defaultValue);
                return defaultValue;
            }
            else
            {
                return result.Trim();
            }
        }

        /// <summary>
        /// Remove comes before Add because KeyValueConfigurationCollection.Add on an existing key
        /// appends the new value comma-separated instead of replacing it. Saving with Modified
        /// writes only changed sections. RefreshSection makes the next
        /// ConfigurationManager.AppSettings read load the file again instead of the cached copy.
        /// </summary>
        private static void SaveAppSettings(string key, string value)
        {
            lock (lockConfig)
            {
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                if (config.AppSettings.Settings[key] != null)
                {
                    config.AppSettings.Settings.Remove(key);
                }
                config.AppSettings.Settings.Add(key, value);
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            }
        }

        /// <summary>
        /// Batched form of the static overload: one open and one save for all keys, with the same
        /// remove-then-add step for each key.
        /// </summary>
        private void SaveAppSettings(NameValueCollection v)
        {
            lock (lockConfig)
            {
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                foreach (string key in v.AllKeys)
                {
                    if (config.AppSettings.Settings[key] != null)
                    {
                        config.AppSettings.Settings.Remove(key);
                    }
                    config.AppSettings.Settings.Add(key, v[key]);
                }
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            }
        }

        /// <summary>
        /// 加载某用户的大量配置
        /// </summary>
        /// <param name="userEmail"></param>
        internal void InitConfig(string userEmail)
        {
            // Opens data//<email>.db and loads the client and user config into ConfigSys. The
            // UserEmail, UserPw and EndDate properties used below are read from ConfigSys.
            dbPtah = "data//" + userEmail + ".db";

            ConfigSys c = new ConfigSys();
            InitDBConn(dbPtah);
            c.LoadClientConfig();
            c.LoadUserConfig();

            new UserVerify().Init(UserEmail, UserPw, EndDate);
            InitZone(ConfigSys.TimeZone);
            InitTreeStatus(ConfigSys.TagTreeStatus);

            // The stored text is "type,factor,orderField,orderDir", with enum names parsed
            // case-insensitively. Fewer than four parts or an unknown name throws, and nothing
            // here catches it.
            string defView = ConfigSys.DefViewFactor;
            _defViewFactor = new ThingListFactor();
            if (string.IsNullOrEmpty(defView))
            {
                // No saved view means all events, with the default factor and ordering.
                _defViewFactor.ListParam.ListType = emEventListType.AllEvent;
            }
            else
            {
                string[] strArr = defView.Split(',');
                _defViewFactor.ListParam.Factor = strArr[1];
                _defViewFactor.ListParam.ListType = (emEventListType)Enum.Parse(typeof(emEventListType), strArr[0], true);
                _defViewFactor.OrderParam.OrderField = (emEventListOrderField)Enum.Parse(typeof(emEventListOrderField), strArr[2], true);
                _defViewFactor.OrderParam.OrderDir = (emEventListOrderDir)Enum.Parse(typeof(emEventListOrderDir), strArr[3], true);
            }

            // Assigns the backing fields directly rather than through the setters, so loading does
            // not write the lists back to ConfigSys. Parse errors are rethrown with one combined
            // message.
            try
            {
                _deskWinsConfig = InitDeskWinConfig(ConfigSys.DeskWins);
                _toolBtnsConfig = InitToolBtnConfig(ConfigSys.ToolBtns);
            }
            catch (Exception e)
            {
                throw new Exception("加载工具栏、桌面窗口配置失败！" + e.Message);
            }

            // Sync is configured last, with the stored last and server sync times and the two sync
            // service addresses.
            SyncDataSys.GetInstance().InitConfig(ConfigSys.LastSyncTime, ConfigSys.ServerSyncTime, SyncUrl, SyncVerifyUrl);

        }

        /// <summary>
        /// 登录界面登录时用到的临时配置
        /// </summary>
        /// <param name="userEmail"></param>
        /// <returns></returns>
        internal bool SetTempConfigForLogin(string userEmail)
        {
            // Only emails found by InitAccounts are accepted, compared case-insensitively. Any
            // other email clears UserVerify's email, password and end date and returns false.
            if (!userAccounts.Contains(userEmail,StringComparer.OrdinalIgnoreCase))
            {
                string s = "";
                UserVerify.UserEmail = s;
                UserVerify.Pw = s;
                UserVerify.EndDate = null;
                return false ;
            }

            // Switches the connection to the user's file and sets UserVerify from its client
            // config, without the rest of InitConfig.
            dbPtah = "data//" + userEmail + ".db";
            InitDBConn(dbPtah);
            NameValueCollection s1 = new ConfigSys().GetClientConfig();
            new UserVerify().Init(s1["UserEmail"], s1["UserPw"], s1["EndDate"]);
            return true;
        }

        public static string DefMainView
        {
            get { return ConfigSys.DefMainView; }
            set
            {
                // Blank or whitespace values are ignored and leave the stored view unchanged.
                if (string.IsNullOrWhiteSpace(value))
                {
                    return;
                }
                ConfigSys.DefMainView = value;
            }
        }

        private static ThingListFactor _defViewFactor;//默认指向的视图

        public static ThingListFactor DefViewFactor
        {
            get { return _defViewFactor; }
            // null is ignored. Other values are saved through ToString, which InitConfig later
            // splits into four comma parts.
            set
            {
                if (value == null)
                    return;
                _defViewFactor = value;
                ConfigSys.DefViewFactor = value.ToString();
            }
        }

        private static NameValueCollection _tagTreeStatus = new NameValueCollection();//标签树的展开状态

        public static NameValueCollection TagTreeStatus
        {
            get { return _tagTreeStatus; }
            // null clears the in-memory state without saving anything. Otherwise the collection is
            // copied and saved as "key,value;" pairs, so {a:1, b:0} becomes "a,1;b,0;".
            set
            {
                if (value == null)
                {
                    _tagTreeStatus.Clear();
                    return;
                }
                _tagTreeStatus = new NameValueCollection(value);
                StringBuilder s = new StringBuilder();
                for (int i = 0, j = _tagTreeStatus.Count; i < j; i++)
                {
                    s.Append(_tagTreeStatus.GetKey(i) + "," + _tagTreeStatus[i] + ";");
                }
                ConfigSys.TagTreeStatus = s.ToString();
            }
        }

        /// <summary>
        /// 初始化标签树的节点展开状态
        /// </summary>
        /// <param name="s"></param>
        private void InitTreeStatus(string s)
        {
            // Reverses the setter's format: split on ';' and then ','. The trailing empty segment
            // and any piece without a comma are skipped, and only the first two comma parts are
            // used.
            _tagTreeStatus.Clear();
            if (string.IsNullOrWhiteSpace(s))
            {
                return;
            }

            string[] ss = s.Split(';');
            foreach (string str in ss)
            {
                string[] ske = str.Split(',');
                if (ske.Length >= 2)
                {
                    _tagTreeStatus.Add(ske[0], ske[1]);
                }
            }
        }

        /// <summary>
        /// 是否为计算机时区
        /// </summary>
        public static bool IsComputerTimeZone
        {
            get { return ConfigCentre.isComputerTimeZone; }
        }
        /// <summary>
        /// Starts true and becomes false only when a custom zone is parsed or saved.
        /// </summary>
        private static bool isComputerTimeZone = true;

        private void InitZone(string str)
        {
            // Stored text is either "Computer" (any case) or "name;offset". For an offset such as
            // "-05:30:00", hours come from the first colon part and minutes from the second,
            // negated when the hour text starts with '-', giving -5 h and -30 min. Any parse error
            // falls back to SetTimeZoneIsComputer, which also saves "Computer" and raises
            // TimeZoneChanged.
            if (str.ToLower() == "computer")
            {
                DateTimeSys.SysUtcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
                DateTimeSys.SysZoneName = TimeZoneInfo.Local.DisplayName;
            }
            else
            {
                try
                {
                    string[] strArr = str.Split(';');
                    DateTimeSys.SysZoneName = strArr[0];

                    string[] tz = strArr[1].Split(':');
                    DateTimeSys.SysUtcOffset = new TimeSpan(int.Parse(tz[0]), tz[0].Trim().StartsWith("-") ? -int.Parse(tz[1]) : int.Parse(tz[1]), 0);
                    isComputerTimeZone = false;
                }
                catch
                {
                    SetTimeZoneIsComputer();
                }
            }
        }

        /// <summary>
        /// 设置为非计算机时区
        /// </summary>
        /// <param name="name"></param>
        /// <param name="zone"></param>
        public void SaveTimeZoneConfig(string name, TimeSpan zone)
        {
            // Returns early when the name matches the current zone name, even if the offset
            // differs. A '+' is added only for positive ticks, because TimeSpan.ToString already
            // writes '-' for negative values: 8 h saves "name;+08:00:00", -5 h saves
            // "name;-05:00:00", and zero saves "name;00:00:00".
            if (name == DateTimeSys.SysZoneName)
                return;

            string str = name + ";" + (zone.Ticks > 0 ? "+" : "") + zone.ToString();
            ConfigSys.TimeZone = str;

            DateTimeSys.SysUtcOffset = zone;
            DateTimeSys.SysZoneName = name;
            isComputerTimeZone = false;

            // The tag cache is reset and listeners are notified only after DateTimeSys holds the
            // new offset.
            TagSys.SetCacheNullNotTagHandled();

            if (TimeZoneChanged != null)
            {
                TimeZoneChanged(null, null);
            }
        }

        /// <summary>
        /// 设置本地时区为计算机时区
        /// </summary>
        public void SetTimeZoneIsComputer()
        {
            // Same steps as the computer branch of InitZone, but the choice is also saved and
            // listeners are notified.
            ConfigSys.TimeZone = "Computer";
            isComputerTimeZone = true;

            DateTimeSys.SysUtcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            DateTimeSys.SysZoneName = TimeZoneInfo.Local.DisplayName;

            TagSys.SetCacheNullNotTagHandled();

            if (TimeZoneChanged != null)
            {
                TimeZoneChanged(null, null);
            }
        }

        /// <summary>
        /// 计算机时区变化时通知配置
        /// </summary>
        public void ComputerTimeZoneChanged()
        {
            if (IsComputerTimeZone)
            {
                // TimeZoneInfo caches the local zone, so the cache is cleared before reading the
                // new offset and name. Listeners are notified even when a custom zone stays in
                // effect.
                TimeZoneInfo.ClearCachedData();

                DateTimeSys.SysUtcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
                DateTimeSys.SysZoneName = TimeZoneInfo.Local.DisplayName;
            }

            TagSys.SetCacheNullNotTagHandled();

            if (TimeZoneChanged != null)
            {
                TimeZoneChanged(null, null);
            }
        }

        private static IList<ThingListParam> _toolBtnsConfig;
        public static IList<ThingListParam> ToolBtnsConfig
        {
            get { return _toolBtnsConfig; }
            // Each button is saved as "type=<type>;factor=<factor>" and buttons are joined by '&';
            // the trailing '&' is removed. A null or empty list saves "".
            set
            {
                _toolBtnsConfig = value;
                StringBuilder s = new StringBuilder();
                if (value != null)
                {
                    foreach (ThingListParam l in value)
                    {
                        s.Append("type=" + l.ListType.ToString() + ";");
                        s.Append("factor=" + l.Factor + "&");
                    }
                }

                ConfigSys.ToolBtns = s.Length > 0 ? s.Remove(s.Length - 1, 1).ToString() : "";
            }
        }

        private IList<ThingListParam> InitToolBtnConfig(string toolBtnStr)
        {
            // Reverses the setter's format: split on '&', skip blank parts, and parse each part
            // with ThingListParam(string). A null input throws, which InitConfig catches and
            // rethrows.
            string[] ss = toolBtnStr.Split('&');
            List<ThingListParam> ls = new List<ThingListParam>();
            foreach (string s in ss)
            {
                if (!string.IsNullOrWhiteSpace(s))
                {
                    ls.Add(new ThingListParam(s));
                }

            }

            return ls;
        }


        /// <summary>
        /// 是否含有当前的工具栏按钮
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public bool IsHaveToolBtn(ThingListParam t)
        {
            // Needs InitConfig to have run, since ToolBtnsConfig is null before that and the loop
            // would throw.
            foreach (ThingListParam l in ToolBtnsConfig)
            {
                if (t.Equals(l))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 桌面窗口配置 与工具栏配置类似
        /// </summary>
        private static IList<DeskWinConfig> _deskWinsConfig;

        public static IList<DeskWinConfig> DeskWinsConfig
        {
            get { return _deskWinsConfig; }
            // Each window is saved as nine "key=value;" fields, then backcolor as R,G,B followed
            // by '&'; the colour's alpha is not saved. The trailing '&' is removed, and null or
            // empty saves "".
            set
            {
                _deskWinsConfig = value;
                StringBuilder s = new StringBuilder();
                if (value != null)
                {
                    foreach (DeskWinConfig d in value)
                    {
                        s.Append("type=" + d.ListParam.ListType.ToString() + ";");
                        s.Append("factor=" + d.ListParam.Factor + ";");
                        s.Append("orderfield=" + d.OrderParam.OrderField.ToString() + ";");
                        s.Append("orderdir=" + d.OrderParam.OrderDir.ToString() + ";");
                        s.Append("x=" + d.DeskWinProp.x.ToString() + ";");
                        s.Append("y=" + d.DeskWinProp.y.ToString() + ";");
                        s.Append("w=" + d.DeskWinProp.w.ToString() + ";");
                        s.Append("h=" + d.DeskWinProp.h.ToString() + ";");
                        s.Append("hide=" + (d.DeskWinProp.hide ? "1" : "0") + ";");
                        Color c = d.DeskWinProp.backColor;
                        s.Append("backcolor=" + c.R.ToString() + "," + c.G.ToString() + "," + c.B.ToString() + "&");
                    }
                }
                ConfigSys.DeskWins = s.Length > 0 ? s.Remove(s.Length - 1, 1).ToString() : "";
            }
        }

        private IList<DeskWinConfig> InitDeskWinConfig(string deskConfigStr)
        {
            // Same parsing as the toolbar string: split on '&', skip blank parts, and let
            // DeskWinConfig(string) parse each entry.
            string[] ss = deskConfigStr.Split('&');
            List<DeskWinConfig> ls = new List<DeskWinConfig>();
            foreach (string s in ss)
            {
                if (!string.IsNullOrWhiteSpace(s))
                {
                    ls.Add(new DeskWinConfig(s));
                }
            }

            return ls;
        }

        /// <summary>
        /// 是否已有此桌面窗体
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public bool IsHaveDeskWin(DeskWinConfig t)
        {
            // Checks the saved config list, not the live forms, so it can give a different answer
            // from FindDeskWin when the two lists differ.
            foreach (DeskWinConfig l in DeskWinsConfig)
            {
                if (t.Equals(l))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 事件清单展开状态
        /// </summary>
        public static IList<string> ReviewTagTreeStatus
        {
            get
            {
                IList<string> r = new List<string>();
                string str = ConfigSys.ReviewTagTreeStatus;
                // Split keeps the trailing empty segment, so "a;b;" reads back as a, b and an
                // empty string, and an empty stored value gives one empty entry.
                string[] sArr = str.Split(';');
                foreach (string s in sArr)
                {
                    r.Add(s);
                }

                return r;
            }
            set
            {
                StringBuilder s = new StringBuilder();
                if (value != null)
                {
                    foreach (string l in value)
                    {
                        // Every item, the last one included, is followed by ';', matching what the
                        // getter splits.
                        s.Append(l + ";");
                    }
                }

                ConfigSys.ReviewTagTreeStatus = s.ToString();
            }
        }

        /// <summary>
        /// 事件清单单选还是多选
        /// </summary>
        public static bool IsReviewSingle
        {
            get { return ConfigSys.IsReviewSingle; }
            set { ConfigSys.IsReviewSingle = value; }
        }

        /// <summary>
        /// 浏览窗体时间分类时间类型 0：创建时间 1：提醒时间
        /// </summary>
        public static int ReviewOPIndex
        {
            get { return ConfigSys.ReviewOPIndex; }
            set { ConfigSys.ReviewOPIndex = value; }
        }

        /// <summary>
        /// 浏览窗体处选择的标签清单
        /// </summary>
        public static IList<string> ReviewCheckedId
        {
            get
            {
                List<string> ls = new List<string>();

                string str = ConfigSys.ReviewCheckedId;
                // Same format as ReviewTagTreeStatus: a trailing ';' yields a final empty entry
                // when read back.
                string[] arr = str.Split(';');
                foreach (string s in arr)
                {
                    ls.Add(s);
                }

                return ls;
            }
            set
            {
                StringBuilder s = new StringBuilder();
                if (value != null)
                {
                    foreach (string l in value)
                    {
                        s.Append(l + ";");
                    }
                }
                ConfigSys.ReviewCheckedId = s.ToString();
            }
        }

        /// <summary>
        /// 浏览窗体中事件清单的排序参数
        /// </summary>
        public static ThingListOrderParam ReviewThingsOrder
        {
            get
            {
                // Stored as "dir,field". The getter passes the parts to the constructor in that
                // same order, and a value with fewer than two parts throws. An empty value gives
                // the default ordering.
                string str = ConfigSys.ReviewThingsOrder;
                if (string.IsNullOrEmpty(str))
                {
                    return new ThingListOrderParam();
                }
                else
                {
                    string[] tmp = str.Split(',');
                    return new ThingListOrderParam(tmp[0], tmp[1]);
                }
            }
            set
            {
                ConfigSys.ReviewThingsOrder = value.OrderDir.ToString() + "," + value.OrderField.ToString();
            }
        }

        /// <summary>
        /// 浏览窗体中，时间分类时所用的时间字段
        /// </summary>
        public static string ReviewTimeField
        {
            get { return ConfigSys.ReviewTimeField; }
            set { ConfigSys.ReviewTimeField = value; }
        }

        /// <summary>
        /// 事件信息窗体中弹出标签窗的参数
        /// </summary>
        public static ThingListParam ThingSelectTagParam
        {
            get
            {
                string str = ConfigSys.ThingSelectTag;
                // No saved value gives an all-events list with an empty factor. The setter saves
                // null as "".
                if (string.IsNullOrEmpty(str))
                {
                    return new ThingListParam()
                    {
                        ListType = emEventListType.AllEvent,
                        Factor = ""
                    };
                }
                else
                {
                    return new ThingListParam(str);
                }
            }
            set
            {
                ConfigSys.ThingSelectTag = value == null ? "" : value.ToString();
            }
        }

        public static DateTime BuildEventNextDate
        {
            get { return ConfigSys.BuildEventNextDate; }
            set { ConfigSys.BuildEventNextDate = value; }
        }

        public static string UserEmail
        {
            get { return ConfigSys.UserEmail; }
            set { ConfigSys.UserEmail = value; }
        }

        public static string UserPw
        {
            get { return ConfigSys.UserPw; }
            set { ConfigSys.UserPw = value; }
        }

        public static string EndDate
        {
            get { return ConfigSys.EndDate; }
            set { ConfigSys.EndDate = value; }
        }

        public static bool AutoLogin
        {
            get { return ConfigSys.AutoLogin; }
            set { ConfigSys.AutoLogin = value; }
        }

        public void SaveWeekOneConfig(int weekOne)
        {
            // Does nothing when the value is unchanged. Otherwise it saves through
            // ConfigSys.SetWeekOne before updating DateTimeSys.WeekOneDay and raising the event,
            // so handlers see the new first weekday.
            if (weekOne == DateTimeSys.WeekOneDay)
            {
                return;
            }

            new ConfigSys().SetWeekOne(weekOne);

            DateTimeSys.WeekOneDay = weekOne;

            if (WeekOneDayChanged != null)
            {
                WeekOneDayChanged(null, null);
            }
        }

        #endregion
    }
}
