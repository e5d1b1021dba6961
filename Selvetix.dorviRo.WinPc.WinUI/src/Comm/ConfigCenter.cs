/*
 * Holds the WinForms client's editable settings together with the UI objects they drive: the main
 * form, the form hosted inside its panel, the desktop tool window and the list of desktop list
 * windows. Per-machine values such as window sizes, hotkeys, skin colour and device id go through
 * GetString and SaveAppSettings, which read and write the exe's appSettings and keep an in-memory
 * copy. Per-account values such as desktop windows, toolbar buttons, the default list, the
 * navigation tree and review options are turned into delimited strings and handed to ConfigSys.
 * InitConfig loads the chosen account's database and settings and must run before StartSys,
 * because InitDeskWin builds windows from the DeskWinsConfig that InitConfig fills. Nearly all
 * state is static, so the many short-lived `new ConfigCenter()` instances share it, and time-zone
 * and week-start changes are announced through static events.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Selvetix.dorviRo.WinPc.WinUI.Admin;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.ThingList;
using Selvetix.dorviRo.WinPc.WinUI.Things;


namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// 1. 保存程序配置信息(可修改的)
    /// </summary>
    internal sealed class ConfigCenter
    {
        #region static 变量,属性
        /// <summary>
        /// Relative path of the current account's database, always "data\\" + email + ".db";
        /// InitConfig and SetTempConfigForLogin set it before opening the connection.
        /// </summary>
        private static string dbPtah = "";//仓库名
        public const string CRLF_CHAR = "\r\n";

        #region 锁定主窗口
        /// <summary>
        /// Lock flag shared by every instance. While it is true, DisMainWin asks for a password
        /// before showing the main window and DisAllDeskWin does nothing.
        /// </summary>
        private static bool mIsLock = false;
        /// <summary>
        /// Set only while the password dialog is open, so a second DisMainWin call arriving during
        /// the modal dialog returns at once instead of stacking another dialog.
        /// </summary>
        private static bool mIsShowPw = false;
        internal const int POPUP_MAX_HEIGHT = 210;
        #endregion
        /// <summary>
        /// The single desktop tool window. SetFrmDeskTool disposes it to hide it, so the field can
        /// point at a disposed form and is recreated on the next show.
        /// </summary>
        private static FrmDeskTool _frmDeskTool = null;
        /// <summary>
        /// Account names found as *.db files in the data folder; InitAccounts refills it and
        /// SetTempConfigForLogin checks membership against it.
        /// </summary>
        private static IList<string> userAccounts = new List<string>();
        /// <summary>
        /// Main window geometry stored as "width,height", "x,y" and "True"/"False" strings;
        /// InitWinConfig replaces these defaults with non-blank appSettings values.
        /// </summary>
        internal static string WinSize = "1100,700";
        internal static string WinLocation = "15,50";
        internal static string IsWinMax = "False";
        internal const string TtDB_Path = "bin\\dorviRo.db";
        /// <summary>
        /// Backing field for MainForm; it stays null until the first get creates the form.
        /// </summary>
        private static FrmMain _mainForm;
        private static FrmMainParent _innerForm;
        /// <summary>
        /// Open desktop windows. Their order is the order SaveDeskWinConfig persists, and
        /// SetDeskWinLast moves a window to the end to record stacking.
        /// </summary>
        private static IList<FrmDesk> _deskFrmLs;

        /// <summary>
        /// These events are raised with a null sender and null arguments after the matching setting
        /// has already been applied.
        /// </summary>
        public static event EventHandler TimeZoneChanged;
        public static event EventHandler WeekOneDayChanged;
        public static event EventHandler OnRefreshLoopsTime;
        #endregion


        #region main win
        /// <summary>
        /// Keys in the exe's appSettings. Renaming one leaves the old stored value unread, and
        /// GetString then writes the default under the new key.
        /// </summary>
        private const string KEY_DeskWinPrompt = "DeskWinPrompt";
        // exe 配置中的 WebUrl (如本机的替身服务器) 优先, 否则为程序自己的地址
        private static readonly string WebUrl = ConfigurationManager.AppSettings["WebUrl"] ?? "https://www.eventnotes.example/";
        /// <summary>
        /// Free-form path setting read and written through AppPath.
        /// </summary>
        private const string KEY_AppPath = "AppPath";

        /// <summary>
        /// Highest numeric product version seen so far; CheckVersion only ever raises it.
        /// </summary>
        private const string KEY_OldVer = "OldVer";

        private const string KEY_DefUser = "DefUser";
        private const string KEY_SysLastUpDate = "SysUpLastDate";
        private const string KEY_GetNoticeDate = "GetNoticeDate";
        private const string KEY_FirstInit = "FirstInit";//软件首次启动，关闭，改为0
        private const string KEY_CheckIeVer = "CheckIeVer";

        /// <summary>
        /// Whether the desktop tool window is shown at start-up; read through IsDisDeskToolWin.
        /// </summary>
        private const string KEY_DisDeskTool = "DisDeskTool";
        private const string KEY_AlarmWav = "AlarmWav";//请手动 copy
        /// <summary>
        /// Interval value read through RefreshInv; its setter never stores less than 5.
        /// </summary>
        private const string KEY_RefreshInv = "RefreshInv";

        /// <summary>
        /// Size of the event edit form, stored as "width,height".
        /// </summary>
        private const string KEY_ThingEditFormSize = "ThingEditFormSize";
        private const string OutPathKey = "OutPath";
        private const string KEY_IsShowUpdate20 = "IsShowUpdate20";
        #endregion

        #region 父事件选择窗口

        /// <summary>
        /// Both parent-selection keys hold plain strings: a size as "width,height" and a width as
        /// an integer.
        /// </summary>
        private const string ParentSelectWinSizeKey = "ParentSelectWinSizeKey";     // 父事件选择窗口 size
        private const string ParentSelectWinNavWidthKey = "ParentSelectWinNavWidthKey";// 父事件选择窗口 左导航区域 width
        #endregion

        #region 标签选择窗口
        /// <summary>
        /// Tag selection form size, stored as "width,height" and clamped by its setter.
        /// </summary>
        private const string TagSelectFormSizeKey = "TagSelectFormSize";
        #endregion

        #region 窗体 views显示
        /// <summary>
        /// The three *Enable keys hold "True"/"False" strings that are read with bool.Parse.
        /// </summary>
        private const string KeyMonthViewEnable = "MonthViewEnable";
        private const string KeyEditViewEnable = "EditViewEnable";
        private const string KeyOutlineEditViewEnable = "OutlineEditViewEnable";

        /// <summary>
        /// Splitter widths in pixels, stored as integer strings.
        /// </summary>
        private const string KeyTagViewWidth = "TagViewWidth";
        private const string KeyListViewWidth = "ListViewWidth";

        private const string KeyOutlineLeftViewWidth = "OutlineLeftViewWidth";
        private const string KeyOutlineFromLeftWidth = "OutlineFromLeftWidth";
        /// <summary>
        /// Unlike its neighbours this key's text includes the "KEY_" prefix; the prefix is part of
        /// the stored name.
        /// </summary>
        private const string KEY_OutLineFormSize = "KEY_OutLineFormSize";
        private const string KeyOutlineTagViewWidth = "OutlineTagViewWidth";
        private const string KeyOutlineListViewWidth = "OutlineListViewWidth";
        private const string KeyAlarmNoVoice = "KeyAlarmNoVoice";
        /// <summary>
        /// Holds "key,value;" pairs parsed by ParsePairs.
        /// </summary>
        private const string KeyOutlineTagTreeStatus = "OutlineTagTreeStatus";
        /// <summary>
        /// Holds the text produced by ThingsOrderParam.ToString and read back through its string
        /// constructor.
        /// </summary>
        private const string KeyOutlineViewOrder = "OutlineViewOrder";
        private const string KeyOutlineDefTagId = "OutlineDefTagId";
        private const string KeyOutlineSelectFormSize = "OutlineSelectFormSize";
        private const string KeyOutlineSelectFormLocation = "OutlineSelectFormLocation";
        private const string KeyOutlineSelectLeftViewWidth = "OutlineSelectLeftViewWidth";
        private const string KeyAutoCloseOutlineSelectForm = "AutoCloseOutlineSelectForm";
        #endregion

        #region 顶级窗口 大小,位置,最大?

        /// <summary>
        /// Main window geometry keys, written together by SaveMainFrmCinfig and read directly by
        /// InitWinConfig.
        /// </summary>
        private const string KEY_WinSize = "WinSize";
        private const string KEY_WinLocation = "WinLocation";
        private const string KEY_IsWinMax = "IsWinMax";

        /// <summary>
        /// Skin colour stored as "r,g,b" with no alpha.
        /// </summary>
        private const string KEY_SkinColor = "SkinColor";
        private const string KEY_IsExit = "IsExit";
        private static string KEY_IsSMTPShare = "IsSMTPShare";

        /// <summary>
        /// Hotkey texts; their setters re-register the hotkeys on the main form.
        /// </summary>
        private const string KEY_HotkeyAddEvent = "HotkeyAddEvent";
        private const string KEY_HotKeyOpenMainFrm = "HotkeyOpenMainFrm";

        /// <summary>
        /// Lazily creates FrmMain on first access, so any member that touches MainForm builds the
        /// main form if it does not exist yet; the setter replaces the shared instance.
        /// </summary>
        public static FrmMain MainForm
        {
            get
            {
                if (_mainForm == null)
                    _mainForm = new FrmMain();
                return _mainForm;
            }
            set { _mainForm = value; }
        }
        /// <summary>
        /// Form currently hosted inside MainForm.panMain, or null; it changes only through
        /// SetInnerForm and ChangeUserAccount.
        /// </summary>
        public static FrmMainParent InnerForm { get { return _innerForm; } }

        /// <summary>
        /// Swaps the form hosted in the main panel. The name must be one Type.GetType can resolve,
        /// meaning a full name for types in this assembly or mscorlib, otherwise
        /// assembly-qualified. An empty name or the type already shown returns without change.
        /// </summary>
        public static void SetInnerForm(string frmClassName)
        {
            if (string.IsNullOrEmpty(frmClassName))
                return;
            if (InnerForm != null && InnerForm.GetType().FullName.Equals(frmClassName))
                return;

            // CreatForm throws when the type cannot be created; the current inner form then stays
            // in place.
            FrmMainParent f = CreatForm(frmClassName);
            f.Size = MainForm.panMain.Size;
            // A form must stop being top-level before it can get a control as Parent; WinForms
            // throws if a top-level form is added to a control.
            f.TopLevel = false;
            f.Parent = MainForm.panMain;
            f.Dock = DockStyle.Fill;
            f.Show();
            // The new form is shown before the old one closes, so the panel is never left empty
            // between the two steps.
            if (InnerForm != null)
                InnerForm.Close();
            _innerForm = f;

            MainForm.setBottomBtnVisible();
        }

        /// <summary>
        /// Returns null for an empty name. For an unknown name Type.GetType returns null and
        /// Activator.CreateInstance then throws, as does a type that is not a FrmMainParent on the
        /// cast; every such failure is rethrown as a plain Exception whose message carries the type
        /// name and the inner message.
        /// </summary>
        public static FrmMainParent CreatForm(string formType)
        {
            if (string.IsNullOrEmpty(formType))
                return null;
            try
            {
                return (FrmMainParent)Activator.CreateInstance(Type.GetType(formType));
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("创建窗体{0}失败! {1}", formType, ex.Message));
            }
        }


        /// <summary>
        /// Instance property over the static lock flag, so the value is the same whichever
        /// ConfigCenter instance sets it.
        /// </summary>
        internal bool IsLock
        {
            get
            {
                return mIsLock;
            }
            set
            {
                mIsLock = value;
            }
        }

        /// <summary>
        /// Brings the main window to the front. When locked, it first shows FrmPw modally, owned by
        /// InnerForm; cancelling leaves the window hidden and the lock set, while OK clears the
        /// lock and shows the desktop windows again.
        /// </summary>
        internal void DisMainWin()
        {
            if (mIsLock == true)
            {
                if (mIsShowPw == true) { return; }
                mIsShowPw = true;
                bool isPw = new FrmPw().ShowDialog(InnerForm) == DialogResult.OK ? true : false;
                mIsShowPw = false;
                if (!isPw)
                {
                    return;
                }
                // The lock has to be cleared before DisAllDeskWin, because that method returns at
                // once while mIsLock is true.
                mIsLock = false;

                if (isPw)
                {

                    DisAllDeskWin(false);
                }
            }

            // Setting Normal restores a minimized window before Show and the foreground call.
            MainForm.WindowState = FormWindowState.Normal;
            MainForm.Show();
            // WinAPI.SetForegroundWindow raises the window, and DoEvents lets pending messages run
            // before focus moves to the hosted inner form.
            WinAPI.SetForegroundWindow(MainForm.Handle);
            Application.DoEvents();
            if (InnerForm != null)
                InnerForm.Focus();
        }
        #endregion

        #region ToolWinBtns
        /// <summary>
        /// Passes the list parameters to the main form, which adds the toolbar button itself.
        /// </summary>
        internal void AddToolBtn(ThingListParam ts)
        {
            MainForm.AddToolBtn(ts);
        }

        /// <summary>
        /// Assigning an empty list persists an empty toolbar string through the ToolBtnsConfig
        /// setter; InitToolBtn then rebuilds the toolbar from that empty list.
        /// </summary>
        internal void ClearAllToolBtn()
        {
            ToolBtnsConfig = new List<ThingListParam>();
            MainForm.InitToolBtn();
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// Forwards to the main form, creating it through MainForm if needed.
        /// </summary>
        internal static void ClearSearch()
        {
            MainForm.ClearSearch();
        }

        /// <summary>
        /// isDis false 释放桌面提示窗口
        /// </summary>
        /// <param name="isDis"></param>
        public void SetFrmDeskTool(bool isDis)
        {
            // Shows the tool window, creating a new one when none exists or the previous one was
            // disposed by the hide branch.
            if (isDis)
            {
                if (_frmDeskTool == null || _frmDeskTool.IsDisposed)
                    _frmDeskTool = new FrmDeskTool();
                _frmDeskTool.Show();
            }
            else
            {
                // Dispose 与非模态窗口的 Close 相同; 从设置对话框 (模态) 中 Close 在 Mono 下不起作用
                if (_frmDeskTool != null && !_frmDeskTool.IsDisposed)
                    _frmDeskTool.Dispose();
            }
        }

        /// <summary>
        /// Hides every desktop window, or shows each without activating it. Nothing happens while
        /// locked. The catch wraps the whole loop, so an exception from one window ends processing
        /// of the windows after it, and nothing is reported.
        /// </summary>
        internal void DisAllDeskWin(bool isHide)
        {
            if (mIsLock == true) { return; }
            try
            {
                foreach (FrmDesk f in DeskFrmLs)
                {
                    if (isHide)
                        f.Hide();
                    else
                        f.ShowNoActivate();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// SaveDeskWinConfig stores the current desktop window layout. Assigning DeskTool to itself
        /// runs its setter, which writes the tool window's x, y and hidden flag to appSettings.
        /// </summary>
        internal void SaveDeskConfig()
        {
            SaveDeskWinConfig();
            DeskTool = DeskTool;//save                
        }

        #endregion

        #region 桌面窗口
        /// <summary>
        /// 桌面窗口列表
        /// </summary>
        public static IList<FrmDesk> DeskFrmLs
        {
            // Created on first access, so callers never get null.
            get
            {
                if (_deskFrmLs == null)
                    _deskFrmLs = new List<FrmDesk>();
                return _deskFrmLs;
            }
        }

        /// <summary>
        /// Rebuilds DeskFrmLs from DeskWinsConfig: Thing lists get a FrmDeskThing and every other
        /// list type gets a FrmDeskList. Any exception is swallowed, so windows created before the
        /// failure stay in the list and the rest are skipped.
        /// </summary>
        private void InitDeskWin()
        {
            DeskFrmLs.Clear();
            try
            {
                foreach (DeskWinConfig d in DeskWinsConfig)
                {
                    if (d.ListParam.ListType == emThingListType.Thing)
                        DeskFrmLs.Add(new FrmDeskThing(d));
                    else
                        DeskFrmLs.Add(new FrmDeskList(d));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Closes every open desktop window through CloseInApp and rebuilds them from
        /// DeskWinsConfig, which applies a changed configuration.
        /// </summary>
        public void ReDeskWin()
        {
            foreach (FrmDesk f in DeskFrmLs)
                f.CloseInApp();
            InitDeskWin();
        }

        /// <summary>
        /// Assigning an empty list persists an empty desktop-window string; ReDeskWin then closes
        /// the open windows and creates none.
        /// </summary>
        public void ClearAllDeskWin()
        {
            DeskWinsConfig = new List<DeskWinConfig>();
            ReDeskWin();
        }

        /// <summary>
        /// Linear search that returns the first window whose ThisConfig Equals t, or null. Callers
        /// build a probe config holding only the fields they know and rely on DeskWinConfig.Equals
        /// to match it.
        /// </summary>
        internal FrmDesk FindDeskWin(DeskWinConfig t)
        {
            foreach (FrmDesk f in DeskFrmLs)
            {
                if (f.ThisConfig.Equals(t)) { return f; }
            }
            return null;
        }
        /// <summary>
        /// 保存桌面窗口配置
        /// </summary>
        internal void SaveDeskWinConfig()
        {
            // Takes each window's current config, including position and size, in list order and
            // persists the list through the DeskWinsConfig setter.
            List<DeskWinConfig> cs = new List<DeskWinConfig>();
            foreach (FrmDesk f in DeskFrmLs)
            {
                cs.Add(f.GetConfig());
            }
            DeskWinsConfig = cs;
        }
        /// <summary>
        /// z-index 序
        /// </summary>
        /// <param name="f"></param>
        internal void SetDeskWinLast(FrmDesk f)
        {
            // Remove returns false for a window not in the list, so only a listed window is moved
            // to the end; the saved order follows.
            if (DeskFrmLs.Remove(f))
            {
                DeskFrmLs.Add(f);
            }
        }

        /// <summary>
        /// Opens a desktop window for the given list. The first call ever stores DeskWinPrompt and,
        /// on OS major version above 6, shows a notice. A config equal to an existing one only
        /// re-shows and focuses that window; otherwise a new window is created, added to DeskFrmLs
        /// and saved.
        /// </summary>
        internal void AddDeskWin(Form frm, ThingListParam listParam)
        {
            if (!DeskWinPrompt)
            {
                // The flag is stored before the message, so the notice appears at most once per
                // settings file.
                DeskWinPrompt = true;
                if (Environment.OSVersion.Version.Major > 6)
                    MessageBoxMy.WinMsg(frm, "请注意：Windows10 对桌面列表不完全支持", MessageBoxIcon.Asterisk);
            }
            DeskWinConfig mm = new DeskWinConfig();
            mm.ListParam = listParam;
            // Placement runs before the duplicate check; its result does not affect the check,
            // which relies on DeskWinConfig.Equals.
            SetDeskWinLocation(mm);

            // A fresh ConfigCenter sees the same static lists as this instance, so these calls
            // behave as this.IsHaveDeskWin and this.FindDeskWin.
            if (new ConfigCenter().IsHaveDeskWin(mm))
            {
                Tool.DisFrmMsg("已有此桌面窗口", frm);
                FrmDesk df = new ConfigCenter().FindDeskWin(mm);
                if (df != null)
                {
                    if (!df.Visible)
                    {
                        // 隐藏的桌面窗口重新显示时也载入它自己的列表
                        df.ShowNoActivate();
                    }
                    df.Focus();
                }
                return;
            }

            FrmDesk desk = null;
            if (mm.ListParam.ListType == emThingListType.Thing)
                desk = new FrmDeskThing(mm);
            else
                desk = new FrmDeskList(mm);

            DeskFrmLs.Add(desk);
            // Add changes the live list only; assigning the property to itself runs the setter,
            // which serializes the list to ConfigSys.DeskWins.
            DeskWinsConfig.Add(mm);//on save ing..
            DeskWinsConfig = DeskWinsConfig;
            desk.Activate();
            desk.BringToFront();

            desk.Focus();

            Tool.DisFrmMsg("添加桌面窗口成功", frm);
        }
        /// <summary>
        /// Thing windows get 420x250; other types keep the width and height they already hold. x
        /// starts 20 px in from the working area's right edge; for example, width 1920 and w 420
        /// give x = 1480. While a nearby window exists, each step moves 30 px down and 20 px left,
        /// giving (1460, y+30), and y wraps to 10 once it passes the working height minus h.
        /// </summary>
        private void SetDeskWinLocation(DeskWinConfig ts)
        {
            if (ts.ListParam.ListType == emThingListType.Thing)
            {
                ts.DeskWinProp.w = 420;
                ts.DeskWinProp.h = 250;
            }

            ts.DeskWinProp.x = SystemInformation.WorkingArea.Width - ts.DeskWinProp.w - 20;
            int maxH = SystemInformation.WorkingArea.Height - ts.DeskWinProp.h;

            while (IsHaveLocationDescWin(ts.DeskWinProp.x, ts.DeskWinProp.y))
            {
                ts.DeskWinProp.y += 30;
                ts.DeskWinProp.x -= 20;
                if (ts.DeskWinProp.y > maxH)
                    ts.DeskWinProp.y = 10;//避免不可见区
            }
        }

        /// <summary>
        /// Returns true when any open desktop window is closer than 20 px to the given point on
        /// either axis alone. With a window at X 1470, x 1480 is a hit whatever the two y values
        /// are.
        /// </summary>
        private bool IsHaveLocationDescWin(int x, int y)
        {
            foreach (FrmDesk f in DeskFrmLs)
            {
                if (Math.Abs(f.Location.X - x) < 20 || Math.Abs(f.Location.Y - y) < 20) { return true; }
            }
            return false;
        }


        /// <summary>
        /// 标签管理删除标签后调整
        /// </summary>
        /// <param name="t"></param>
        /// <param name="isDel"></param>
        internal void SetDeskWinAfterTagDo(Tag t, bool isDel)
        {
            // After tag management changes t: on delete, closes the desktop windows of t and every
            // descendant tag and then persists the list; otherwise updates the title of t's
            // window. Both paths find windows through a probe config of type Tag with factor set
            // to the TagId.
            if (isDel)
            {
                DelDeskWin(t);
                DeskWinsConfig = DeskWinsConfig;//save
            }
            else
            {
                //重命名标签，目前只有这操作。
                DeskWinConfig mm = new DeskWinConfig();

                mm.ListParam.Factor = t.TagId;
                mm.ListParam.ListType = emThingListType.Tag;
                FrmDesk df = FindDeskWin(mm);
                if (df == null) { return; }

                df.Text = "标签:" + t.Name;
            }
        }

        /// <summary>
        /// Recursive and depth-first, so child tags' windows are handled before the parent's. Each
        /// matching window is closed and removed from both DeskFrmLs and DeskWinsConfig; persisting
        /// is left to the caller.
        /// </summary>
        private void DelDeskWin(Tag t)
        {
            foreach (Tag child in t.ChildTags)
            {
                DelDeskWin(child);
            }

            DeskWinConfig mm = new DeskWinConfig();
            mm.ListParam.Factor = t.TagId;
            mm.ListParam.ListType = emThingListType.Tag;
            FrmDesk fd = FindDeskWin(mm);
            if (fd == null) { return; }
            fd.Close();
            DeskFrmLs.Remove(fd);
            DeskWinsConfig.Remove(fd.ThisConfig);
        }
        #endregion

        #region 登录

        /// <summary>
        /// Returns the live static list; InitAccounts clears and refills the same object.
        /// </summary>
        public static IList<string> UserAccounts
        {
            get
            {
                return userAccounts;
            }
        }

        internal void InitAccounts()
        {
            userAccounts.Clear();
            DirectoryInfo TheFolder = new DirectoryInfo(Application.StartupPath + "\\" + "data");
            foreach (FileInfo NextFile in TheFolder.GetFiles("*.db"))
            {
                userAccounts.Add(NextFile.Name.Remove(NextFile.Name.Length - 3));
            }
        }

        /// <summary>
        /// bool.Parse accepts only "True" or "False", ignoring case and surrounding whitespace, and
        /// throws FormatException for any other stored text; the other bool.Parse settings in this
        /// class behave the same.
        /// </summary>
        public bool DeskWinPrompt
        {
            get
            {
                return bool.Parse(GetString(KEY_DeskWinPrompt, "False"));
            }
            set
            {
                SaveAppSettings(KEY_DeskWinPrompt, value.ToString());
            }
        }
        #endregion


        #region 静态方法

        /// <summary>
        /// Needs InitConfig first: it shows the tool window when enabled, builds desktop windows
        /// from the loaded DeskWinsConfig, then starts the alarm helper, the account end-date check
        /// and the recurring-event rebuild.
        /// </summary>
        internal void StartSys()
        {
            if (IsDisDeskToolWin)
            {
                SetFrmDeskTool(true);
            }

            InitDeskWin();
            new AlarmHelper().StartAlarm();
            new Tool().BeginUpdateSys_CheckAccountEndDate();
            new ThingHelper().StartBuildRecuEvNext();
        }
        /// <summary>
        /// Gives Log and ConfigSys the startup folder and product version; other code reads them
        /// from there.
        /// </summary>
        internal void InitPath()
        {
            Log.AppPath = Application.StartupPath;
            ConfigSys.AppVer = Application.ProductVersion;
        }

        /// <summary>
        /// Only opens the connection; ConfigSys.LoadClientConfig and LoadUserConfig have to be
        /// called separately to read settings from it.
        /// </summary>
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
        /// Switches to another local account. Returns false for the same email (compared
        /// case-insensitively), for an email with no local database, or when the login dialog is
        /// not confirmed, in which case the old account's temporary config is restored. On success
        /// it closes the inner form, reloads all configuration for the new account and restarts the
        /// background work and auto sync.
        /// </summary>
        internal bool ChangeUserAccount(string userEmail)
        {
            if (UserVerify.UserEmail.ToLower() == userEmail.ToLower())
                return false;
            string oldEmail = UserVerify.UserEmail;
            // This points the database connection at the target account before the login dialog
            // opens, so the dialog works on that account's client config.
            if (!SetTempConfigForLogin(userEmail))
            {
                return false;
            }
            // Sync is cancelled before the dialog, and even if the switch is then cancelled this
            // method does not restart it.
            MainForm.CancelSync();

            if (new FrmLogon(FrmLogon.emLoginType.ChangeAccount).ShowDialog() != DialogResult.OK)
            {
                SetTempConfigForLogin(oldEmail);
                return false;
            }


            if (InnerForm != null)
            {
                // While the inner form closes, the connection points at the previous account's
                // database again; InitConfig below then switches it to the new account.
                SetTempConfigForLogin(oldEmail);
                _innerForm.Close();
                _innerForm = null;
            }
            TagSys.SetCacheNullNotTagHandled();
            // Loads the new account's database, user settings, desktop-window and toolbar config
            // before MainForm.ReLoad, which therefore sees the new values.
            InitConfig(userEmail);
            MainForm.ReLoad();

            new Tool().DoDataReload();
            new ThingHelper().StartBuildRecuEvNext();
            MainForm.SetAndStarAutoSync();

            return true;
        }
        #endregion
        #region URL

        /// <summary>
        /// Every endpoint below except BuyUrl and Update20Url appends a relative path to WebUrl,
        /// which comes from the "WebUrl" appSetting or the built-in default. A configured value
        /// without a trailing slash would run straight into the path, so it must end with "/".
        /// </summary>
        public static string ProUrl
        {
            get { return WebUrl; }
        }
        public static string SyncUrl
        {
            get
            {
                return WebUrl + "Sync/UserSync4.ashx";
            }
        }
        public static string UserVerifyUrl
        {
            get
            {
                return WebUrl + "Account/UserVerify.ashx";
            }
        }
        public static string SyncVerifyUrl
        {
            get
            {
                return WebUrl + "Sync/UserSyncVerify106.ashx";
            }
        }
        public static string ResetPwUrl
        {
            get
            {
                return WebUrl + "Account/Lostpw.aspx";
            }
        }
        public static string RegUrl
        {
            get
            {
                return WebUrl + "Account/Register.aspx";
            }
        }
        public static string ErrSubUrl
        {
            get
            {
                return WebUrl + "Error/ErrorAccept.aspx";
            }
        }
        public static string AskUrl
        {
            get
            {
                return WebUrl + "Help/Ask.aspx";
            }
        }

        public static string HelpUrl
        {
            get
            {
                return WebUrl + "Help/Help.aspx";
            }
        }
        public static string HelpTagUrl
        {
            get
            {
                return WebUrl + "Help/Help.aspx?#h3";
            }
        }
        /// <summary>
        /// A site-relative path that is not prefixed with WebUrl; callers have to combine it with a
        /// host themselves.
        /// </summary>
        public static string BuyUrl
        {
            get
            {
                return "/User/Buy.aspx";
            }
        }
        public static string ToUrl
        {
            get
            {
                return WebUrl + "Account/to.aspx";
            }
        }
        public static string NoticeUrl
        {
            get
            {
                return WebUrl + "Notice/GetNotice.ashx";
            }
        }
        public static string TagCountUrl
        {
            get
            {
                return WebUrl + "Account/GetTagCount.ashx";
            }
        }
        /// <summary>
        /// A fixed absolute address, so a WebUrl override in the config file does not change it.
        /// </summary>
        public static string Update20Url
        {
            get { return "https://www.eventnotes.example/Help/Blog.aspx?84e4e216-4f1c-4b3c-b160-2768078e1f06"; }
        }
        public static string AnnexDownloadFilesUrl
        {
            get
            {
                return WebUrl + "AnnexSync/GetDownLoadFiles.ashx";
            }
        }
        public static string AnnexUploadFileUrl
        {
            get
            {
                return WebUrl + "AnnexSync/UploadFile2.ashx";
            }
        }
        public static string AnnexDownloadFileUrl
        {
            get
            {
                return WebUrl + "AnnexSync/GetFile2.ashx";
            }
        }
        #endregion

        #region 窗体配置
        /// <summary>
        /// Loads the account list, desk tool position and main window geometry. It reads
        /// ConfigurationManager.AppSettings directly instead of using GetString, so missing keys
        /// are not written back and values held only in savedSettings are not seen. Blank values
        /// keep the static defaults.
        /// </summary>
        internal void InitWinConfig()
        {
            InitAccounts();
            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            //桌面工具
            InitDeskToolConfig(appSettings[KEY_DeskTool]);
            string s;
            s = appSettings[KEY_WinSize];
            if (!string.IsNullOrWhiteSpace(s))
            {
                WinSize = s;
            }

            s = appSettings[KEY_WinLocation];
            if (!string.IsNullOrWhiteSpace(s))
            {
                WinLocation = s;
            }

            s = appSettings[KEY_IsWinMax];
            if (!string.IsNullOrWhiteSpace(s))
                IsWinMax = s;
        }

        /// <summary>
        /// 任意定义
        /// </summary>
        public string AppPath
        {
            // An empty default is written on first read, as GetString does for every missing key.
            get
            {
                return GetString(KEY_AppPath, "");
            }
            set
            {
                SaveAppSettings(KEY_AppPath, value);
            }
        }
        /// <summary>
        /// Strips the dots from ProductVersion and parses the digits as one integer, so "2.0.5"
        /// becomes 205. OldVer is rewritten only when that number is greater than the stored one.
        /// </summary>
        public void CheckVersion()
        {
            int nowVer = int.Parse(Application.ProductVersion.Replace(".", ""));
            if (nowVer > OldVer)
            {
                OldVer = nowVer;
            }
        }
        /// <summary>
        /// TryParse writes 0 to ver on failure, so a missing or unparsable value reads as 0.
        /// </summary>
        public int OldVer
        {
            get
            {
                int ver = 0;
                int.TryParse(GetString(KEY_OldVer, "0"), out ver);
                return ver;
            }
            set
            {
                SaveAppSettings(KEY_OldVer, value.ToString());
            }
        }
        /// <summary>
        /// Default login account, stored per machine in appSettings rather than in an account
        /// database.
        /// </summary>
        public static string DefUser
        {
            get
            {
                return GetString(KEY_DefUser, "");
            }
            set
            {
                SaveAppSettings(KEY_DefUser, value);
            }
        }
        public static string SysLastUpDate
        {
            get
            {
                return GetString(KEY_SysLastUpDate, "");
            }
            set
            {
                SaveAppSettings(KEY_SysLastUpDate, value);
            }
        }

        /// <summary>
        /// 本地服务器时间
        /// </summary>
        public static DateTime LastGetNoticeDate
        {
            // A missing key stores and returns the current time in ISO form. When the stored text
            // does not parse, TryParse sets d to DateTime.MinValue, and that value is returned.
            get
            {
                DateTime d = DateTime.Now;
                DateTime.TryParse(GetString(KEY_GetNoticeDate, DateTimeSys.ToISOString(DateTime.Now)), out d);
                return d;
            }
            set
            {
                SaveAppSettings(KEY_GetNoticeDate, value.ToString("D"));
            }
        }
        /// <summary>
        /// 软件第二次重启后，写值1
        /// </summary>
        public static int IsFirstInit
        {
            // A missing key stores "0" and returns 0; an unparsable value also reads as 0, because
            // TryParse overwrites the initial 1.
            get
            {
                int aa = 1;
                int.TryParse(GetString(KEY_FirstInit, "0"), out aa);
                return aa;
            }
            set
            {
                SaveAppSettings(KEY_FirstInit, value.ToString());
            }
        }

        /// <summary>
        /// A missing key stores and returns "True".
        /// </summary>
        public static bool CheckIeVer
        {
            get
            {
                return bool.Parse(GetString(KEY_CheckIeVer, "True"));
            }
            set
            {
                SaveAppSettings(KEY_CheckIeVer, value.ToString());
            }
        }
        /// <summary>
        /// StartSys reads this to decide whether to show the tool window; a missing key means
        /// shown.
        /// </summary>
        public static bool IsDisDeskToolWin
        {
            get
            {
                return bool.Parse(GetString(KEY_DisDeskTool, "True"));
            }
            set
            {
                SaveAppSettings(KEY_DisDeskTool, value.ToString());
            }
        }


        /// <summary>
        /// Only a file name is stored, "didi.wav" unless changed.
        /// </summary>
        public static string AlarmWavFile
        {
            get
            {
                return GetString(KEY_AlarmWav, "didi.wav");
            }
            set
            {
                SaveAppSettings(KEY_AlarmWav, value);
            }
        }

        /// <summary>
        /// The setter stores at least 5, so 3 is saved as "5". The getter does not clamp: a
        /// hand-edited "2" reads as 2, and unparsable text reads as 0 because TryParse overwrites
        /// the 30.
        /// </summary>
        public static int RefreshInv
        {
            get
            {
                int ideaTimeOut = 30;
                int.TryParse(GetString(KEY_RefreshInv, "30"), out ideaTimeOut);
                return ideaTimeOut;
            }
            set
            {
                //太快没意义，对本地磁盘要求太高
                if (value < 5) value = 5;
                SaveAppSettings(KEY_RefreshInv, value.ToString());
            }
        }

        /// <summary>
        /// Parses "width,height"; a missing comma, non-numeric text or any other error returns
        /// 850x600. The setter raises widths under 600 to 600 and replaces heights under 300 with
        /// 450, so 500x250 is stored as "600,450".
        /// </summary>
        public static Size ThingEditFormSize
        {
            get
            {
                string[] ss = GetString(KEY_ThingEditFormSize, "850,600").Split(',');
                try
                {
                    Size s = new Size(int.Parse(ss[0]), int.Parse(ss[1]));
                    return s;
                }
                catch
                {
                    return new Size(850, 600);
                }
            }
            set
            {
                SaveAppSettings(KEY_ThingEditFormSize,
                    (value.Width < 600 ? 600 : value.Width) + "," + (value.Height < 300 ? 450 : value.Height));
            }
        }
        /// <summary>
        /// Per-machine output path; empty until set.
        /// </summary>
        public string OutPath
        {
            get
            {
                return GetString(OutPathKey, "");
            }
            set
            {
                SaveAppSettings(OutPathKey, value);
            }
        }

        /// <summary>
        /// A missing key stores and returns "True".
        /// </summary>
        public static bool IsShowUpdate20
        {
            get
            {
                return bool.Parse(GetString(KEY_IsShowUpdate20, "True"));
            }
            set
            {
                SaveAppSettings(KEY_IsShowUpdate20, value.ToString());
            }
        }

        /// <summary>
        /// 父事件选择窗口
        /// </summary>
        public static Size ParentSelectWinSize
        {
            // Parses "width,height" and returns 600x500 on any parse or index error; the setter
            // stores the size unchanged.
            get
            {
                string[] ss = GetString(ParentSelectWinSizeKey, "600,500").Split(',');
                try
                {
                    Size s = new Size(int.Parse(ss[0]), int.Parse(ss[1]));
                    return s;
                }
                catch
                {
                    return new Size(600, 500);
                }
            }
            set
            {
                SaveAppSettings(ParentSelectWinSizeKey,
                    (value.Width.ToString() + "," + value.Height.ToString()));
            }
        }

        /// <summary>
        /// TryParse writes 0 on failure, so only a missing key gives the 250 default.
        /// </summary>
        public static int ParentSelectWinNavWidth
        {
            get
            {
                int aa = 250;
                int.TryParse(GetString(ParentSelectWinNavWidthKey, "250"), out aa);
                return aa;
            }
            set
            {
                SaveAppSettings(ParentSelectWinNavWidthKey, value.ToString());
            }
        }

        /// <summary>
        /// //标签选择窗口大小
        /// </summary>
        public static Size TagSelectFormSize
        {
            // Parses "width,height" and falls back to 250x400 on error. The setter raises the
            // width to at least 150 and the height to at least 200, so 100x150 is stored as
            // "150,200".
            get
            {
                string[] ss = GetString(TagSelectFormSizeKey, "300,400").Split(',');
                try
                {
                    Size s = new Size(int.Parse(ss[0]), int.Parse(ss[1]));
                    return s;
                }
                catch
                {
                    return new Size(250, 400);
                }
            }
            set
            {
                SaveAppSettings(TagSelectFormSizeKey,
                    (value.Width < 150 ? 150 : value.Width) + "," + (value.Height < 200 ? 200 : value.Height));
            }
        }

        /// <summary>
        /// A missing key stores "False"; the two edit-view flags below default to "True".
        /// </summary>
        public static bool IsMonthViewEnable
        {
            get
            {
                return bool.Parse(GetString(KeyMonthViewEnable, "False"));
            }
            set
            {
                SaveAppSettings(KeyMonthViewEnable, value.ToString());
            }
        }
        public static bool IsEditViewEnable
        {
            get
            {
                return bool.Parse(GetString(KeyEditViewEnable, "True"));
            }
            set
            {
                SaveAppSettings(KeyEditViewEnable, value.ToString());
            }
        }

        public static bool IsOutlineEditViewEnable
        {
            get
            {
                return bool.Parse(GetString(KeyOutlineEditViewEnable, "True"));
            }
            set
            {
                SaveAppSettings(KeyOutlineEditViewEnable, value.ToString());
            }
        }

        /// <summary>
        /// Like the other width settings, a missing key gives the default, while unparsable text
        /// gives 0 because TryParse overwrites the initial value.
        /// </summary>
        public static int TagViewWidth
        {
            get
            {
                int aa = 200;
                int.TryParse(GetString(KeyTagViewWidth, "200"), out aa);
                return aa;
            }
            set
            {
                SaveAppSettings(KeyTagViewWidth, value.ToString());
            }
        }

        /// <summary>
        /// Width in pixels of the event list pane; missing key gives 300.
        /// </summary>
        public static int ThingListViewWidth
        {
            get
            {
                int aa = 300;
                int.TryParse(GetString(KeyListViewWidth, "300"), out aa);
                return aa;
            }
            set
            {
                SaveAppSettings(KeyListViewWidth, value.ToString());
            }
        }
        /// <summary>
        /// Width in pixels of the outline window's left pane; missing key gives 250.
        /// </summary>
        public static int OutlineLeftViewWidth
        {
            get
            {
                int aa = 250;
                int.TryParse(GetString(KeyOutlineLeftViewWidth, "250"), out aa);
                return aa;
            }
            set
            {
                SaveAppSettings(KeyOutlineLeftViewWidth, value.ToString());
            }
        }

        /// <summary>
        /// Width in pixels stored under OutlineFromLeftWidth; missing key gives 250.
        /// </summary>
        public static int OutlineFromLeftWidth
        {
            get
            {
                int aa = 250;
                int.TryParse(GetString(KeyOutlineFromLeftWidth, "250"), out aa);
                return aa;
            }
            set
            {
                SaveAppSettings(KeyOutlineFromLeftWidth, value.ToString());
            }

        }

        /// <summary>
        /// Same parsing and clamping as ThingEditFormSize: errors give 850x600, widths under 600
        /// become 600, heights under 300 become 450.
        /// </summary>
        public static Size OutLineFormSize
        {
            get
            {
                string[] ss = GetString(KEY_OutLineFormSize, "850,600").Split(',');
                try
                {
                    Size s = new Size(int.Parse(ss[0]), int.Parse(ss[1]));
                    return s;
                }
                catch
                {
                    return new Size(850, 600);
                }
            }
            set
            {
                SaveAppSettings(KEY_OutLineFormSize,
                    (value.Width < 600 ? 600 : value.Width) + "," + (value.Height < 300 ? 450 : value.Height));
            }
        }
        /// <summary>
        /// Outline tag view width in pixels; missing key gives 450.
        /// </summary>
        public static int OutlineTagViewWidth
        {
            get
            {
                int aa = 450;
                int.TryParse(GetString(KeyOutlineTagViewWidth, "450"), out aa);
                return aa;
            }
            set
            {
                SaveAppSettings(KeyOutlineTagViewWidth, value.ToString());
            }
        }

        /// <summary>
        /// Outline list view width in pixels; missing key gives 300.
        /// </summary>
        public static int OutlineListViewWidth
        {
            get
            {
                int aa = 300;
                int.TryParse(GetString(KeyOutlineListViewWidth, "300"), out aa);
                return aa;
            }
            set
            {
                SaveAppSettings(KeyOutlineListViewWidth, value.ToString());
            }
        }

        /// <summary>
        /// 大纲窗口标签树的展开状态, 存为 "key,value;"
        /// </summary>
        public static NameValueCollection OutlineTagTreeStatus
        {
            // Stored with JoinPairs and read with ParsePairs, so keys and values must not contain
            // ',' or ';'. Setting null stores an empty string, which reads back as an empty
            // collection.
            get { return ParsePairs(GetString(KeyOutlineTagTreeStatus, "")); }
            set { SaveAppSettings(KeyOutlineTagTreeStatus, value == null ? "" : JoinPairs(value)); }
        }

        /// <summary>
        /// 大纲列表排序
        /// </summary>
        public static ThingsOrderParam OutlineViewOrder
        {
            // Round-trips through ThingsOrderParam.ToString and its string constructor; an empty
            // stored value is passed to that constructor as is.
            get { return new ThingsOrderParam(GetString(KeyOutlineViewOrder, "")); }
            set { SaveAppSettings(KeyOutlineViewOrder, value.ToString()); }
        }

        /// <summary>
        /// 大纲窗口打开时选中的标签
        /// </summary>
        public static string OutlineDefTagId
        {
            // Stored tag id; empty when none was saved.
            get { return GetString(KeyOutlineDefTagId, ""); }
            set { SaveAppSettings(KeyOutlineDefTagId, value); }
        }

        /// <summary>
        /// Parses "width,height" and falls back to 850x600 on error; the setter does not clamp.
        /// </summary>
        public static Size OutlineSelectFormSize
        {
            get
            {
                string[] ss = GetString(KeyOutlineSelectFormSize, "850,600").Split(',');
                try
                {
                    return new Size(int.Parse(ss[0]), int.Parse(ss[1]));
                }
                catch
                {
                    return new Size(850, 600);
                }
            }
            set
            {
                SaveAppSettings(KeyOutlineSelectFormSize, value.Width + "," + value.Height);
            }
        }

        /// <summary>
        /// Parses "x,y" and falls back to (0,0) on error; the setter stores the point unchanged.
        /// </summary>
        public static Point OutlineSelectFormLocation
        {
            get
            {
                string[] ss = GetString(KeyOutlineSelectFormLocation, "0,0").Split(',');
                try
                {
                    return new Point(int.Parse(ss[0]), int.Parse(ss[1]));
                }
                catch
                {
                    return new Point(0, 0);
                }
            }
            set
            {
                SaveAppSettings(KeyOutlineSelectFormLocation, value.X + "," + value.Y);
            }
        }

        /// <summary>
        /// Outline selection form's left pane width; missing key gives 250.
        /// </summary>
        public static int OutlineSelectLeftViewWidth
        {
            get
            {
                int aa = 250;
                int.TryParse(GetString(KeyOutlineSelectLeftViewWidth, "250"), out aa);
                return aa;
            }
            set
            {
                SaveAppSettings(KeyOutlineSelectLeftViewWidth, value.ToString());
            }
        }

        /// <summary>
        /// 选中大纲后自动关闭大纲选择窗口
        /// </summary>
        public static bool IsAutoCloseOutlineSelectForm
        {
            // TryParse leaves false for unparsable text, so only an exact "True" (any case)
            // enables it.
            get
            {
                bool b = false;
                bool.TryParse(GetString(KeyAutoCloseOutlineSelectForm, "False"), out b);
                return b;
            }
            set
            {
                SaveAppSettings(KeyAutoCloseOutlineSelectForm, value.ToString());
            }
        }

        /// <summary>
        /// 列表的精简显示, 按列表控件(窗口句柄)记在内存中
        /// </summary>
        private static Dictionary<string, bool> _listMiniView = new Dictionary<string, bool>();

        /// <summary>
        /// Unknown keys read as false. The dictionary lives only in memory, so every list starts in
        /// full view after a restart.
        /// </summary>
        public static bool isListMiniView(string listKey)
        {
            bool b;
            return _listMiniView.TryGetValue(listKey, out b) && b;
        }

        /// <summary>
        /// Adds or overwrites the flag for listKey; entries are never removed.
        /// </summary>
        public static void setIsListMiniView(string listKey, bool isMini)
        {
            _listMiniView[listKey] = isMini;
        }


        /// <summary>
        /// 是声音提醒, 无声音 而已
        /// </summary>
        public bool IsAlarmNoVoice
        {
            // TryParse leaves isOut false for any text it cannot parse, including the stored
            // default, so the setting reads as false until "True" is saved.
            get
            {
                bool isOut = false;
                bool.TryParse(GetString(KeyAlarmNoVoice, "Flase"), out isOut);
                return isOut;
            }
            set
            {
                SaveAppSettings(KeyAlarmNoVoice, value.ToString());
            }
        }

        //保存窗口相关
        internal void SaveMainFrmCinfig(Size s, Point location, bool isMax)
        {
            // All three values are written through the collection overload of SaveAppSettings, so
            // the config file is opened and saved once. The format matches what InitWinConfig
            // reads: "1100,700", "15,50" and "False".
            NameValueCollection config = new NameValueCollection();
            config.Add(KEY_WinSize, s.Width.ToString() + "," + s.Height.ToString());
            config.Add(KEY_WinLocation, location.X.ToString() + "," + location.Y.ToString());
            config.Add(KEY_IsWinMax, isMax.ToString());
            SaveAppSettings(config);
        }

        /// <summary>
        /// 界面皮肤
        /// </summary>
        internal static Color SkinColor
        {
            // Parses "r,g,b" into an opaque colour. Color.FromArgb throws ArgumentException for a
            // component outside 0..255; that is caught along with parse errors, and the default
            // colour is returned. The setter drops the alpha channel.
            get
            {
                string[] ss = GetString(KEY_SkinColor, "30,115,156").Split(',');
                try
                {
                    Color s = Color.FromArgb(int.Parse(ss[0]), int.Parse(ss[1]), int.Parse(ss[2]));
                    return s;
                }
                catch
                {
                    return Color.FromArgb(30, 115, 156);
                }
            }
            set
            {
                string s = value.R.ToString() + "," + value.G.ToString() + "," + value.B.ToString();
                SaveAppSettings(KEY_SkinColor, s);
            }
        }

        /// <summary>
        /// 保持桌面窗口存在的情况下，是否可直接退出程序,的设置
        /// </summary>
        internal static bool IsExit
        {
            // A missing key stores and returns "False".
            get
            {
                return bool.Parse(GetString(KEY_IsExit, "False"));
            }
            set
            {
                SaveAppSettings(KEY_IsExit, value.ToString());
            }
        }

        /// <summary>
        /// Per-machine flag; a missing key stores and returns "False".
        /// </summary>
        internal bool IsSMTPShare
        {
            get
            {
                return bool.Parse(GetString(KEY_IsSMTPShare, "False"));
            }
            set
            {
                SaveAppSettings(KEY_IsSMTPShare, value.ToString());
            }
        }

        /// <summary>
        /// The setter saves first and then asks the main form to re-register its hotkeys, so the
        /// new combination takes effect at once; MainForm creates the form if it does not exist
        /// yet. The stored text, such as "Control + D", is whatever the caller passes.
        /// </summary>
        public static string HotKeyAddEvent
        {
            get { return GetString(KEY_HotkeyAddEvent, "Control + D"); }
            set { SaveAppSettings(KEY_HotkeyAddEvent, value); MainForm.ReRegHotkey(); }
        }

        /// <summary>
        /// Same save-then-re-register behaviour as HotKeyAddEvent; default "F7".
        /// </summary>
        public static string HotKeyOpenMainFrm
        {
            get { return GetString(KEY_HotKeyOpenMainFrm, "F7"); }
            set { SaveAppSettings(KEY_HotKeyOpenMainFrm, value); MainForm.ReRegHotkey(); }
        }
        #endregion

        #region 桌面工具
        /// <summary>
        /// Holds the tool window state as "x,y,hide" with hide as "1" or "0".
        /// </summary>
        private const string KEY_DeskTool = "DeskTool";
        /// <summary>
        /// Null until InitWinConfig runs InitDeskToolConfig.
        /// </summary>
        private static DeskWinParam _deskTool;

        /// <summary>
        /// The getter returns the cached object; the setter caches the value and writes it to
        /// appSettings, so x 100, y 20 and hidden are stored as "100,20,1".
        /// </summary>
        public static DeskWinParam DeskTool
        {
            get { return _deskTool; }
            set
            {
                _deskTool = value;
                string s = _deskTool.x + "," + _deskTool.y + ","
                    + (_deskTool.hide ? "1" : "0");
                SaveAppSettings(KEY_DeskTool, s);
            }

        }

        /// <summary>
        /// A blank string leaves a default DeskWinParam. Otherwise the text must have at least
        /// three comma-separated fields with integer x and y: int.Parse and the index reads throw
        /// on malformed text, and nothing here catches it. Only "1" means hidden.
        /// </summary>
        private void InitDeskToolConfig(string s)
        {
            _deskTool = new DeskWinParam();
            if (string.IsNullOrWhiteSpace(s))
            {
                return;
            }
            string[] ss = s.Split(',');
            _deskTool.x = int.Parse(ss[0]);
            _deskTool.y = int.Parse(ss[1]);
            _deskTool.hide = ss[2] == "1" ? true : false;
        }

        #endregion

        #region 用户配置
        /// <summary>
        /// Per-account values filled by InitConfig from the database-backed ConfigSys; their
        /// setters write back to ConfigSys rather than to appSettings.
        /// </summary>
        private static ThingListParam _defViewListParam;
        private static ThingsOrderParam _defListOrder;
        private static IList<ThingListParam> _toolBtnsConfig;
        private static IList<DeskWinConfig> _deskWinsConfig;

        /// <summary>
        /// Looks in savedSettings, which holds this run's writes, before appSettings. A key found
        /// in neither is written to the config file with the default, which is returned untrimmed,
        /// so the first read of any setting persists its default. Found values are trimmed.
        /// </summary>
        private static string GetString(string key, string defaultValue)
        {
            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            string s = savedSettings[key] ?? appSettings[key];
            if (s == null)
            {
                SaveAppSettings(key, defaultValue);
                return defaultValue;
            }
            return s.Trim();
        }

        /// <summary>
        /// Serializes the open-modify-save sequence so two threads cannot load the config file at
        /// the same time and overwrite each other's change.
        /// </summary>
        private static object lockConfig = new object();
        /// <summary>
        /// Replaces one key in the exe's .config file, saves only modified sections, reloads the
        /// appSettings section, and records the value in savedSettings.
        /// </summary>
        private static void SaveAppSettings(string key, string value)
        {
            lock (lockConfig)
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                // Removing an existing entry first means Add stores exactly one fresh value for
                // the key.
                if (config.AppSettings.Settings[key] != null)
                {
                    config.AppSettings.Settings.Remove(key);
                }
                config.AppSettings.Settings.Add(key, value);
                config.Save(ConfigurationSaveMode.Modified);
                // RefreshSection makes the next ConfigurationManager.AppSettings read reload the
                // section from disk.
                ConfigurationManager.RefreshSection("appSettings");
            }
            // Also writes the in-memory collection outside the lock, so the value reads back even
            // if the refresh has not taken effect.
            // Mono 的 AppSettings 只读, RefreshSection 后也读不到新值: 记在 savedSettings (GetString 先读它, 所以每次都记)
            savedSettings[key] = value;
            try
            {
                // Only NotSupportedException is swallowed here; any other exception from this
                // assignment reaches the caller after the file and savedSettings have already been
                // updated.
                ConfigurationManager.AppSettings[key] = value;
            }
            catch (NotSupportedException)
            {
            }
        }

        /// <summary>
        /// 本次运行中保存过、AppSettings 读不到的设置 (Mono)
        /// </summary>
        private static NameValueCollection savedSettings = new NameValueCollection();

        /// <summary>
        /// Batch form: one file open and one save for all keys. Here savedSettings is updated
        /// inside the lock, and ConfigurationManager.AppSettings itself is not assigned.
        /// </summary>
        private void SaveAppSettings(NameValueCollection v)
        {
            lock (lockConfig)
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                foreach (string s in v.AllKeys)
                {

                    if (config.AppSettings.Settings[s] != null)
                    {
                        config.AppSettings.Settings.Remove(s);
                    }
                    config.AppSettings.Settings.Add(s, v[s]);
                    savedSettings[s] = v[s];
                }
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            }
        }
        #region 用户登录
        /// <summary>
        /// Switches everything to the account's database in the needed order: set the path and open
        /// the connection, load client and user config into ConfigSys, give UserVerify the
        /// credentials read from it, and clear the cached default folder. It then applies the time
        /// zone and navigation tree, parses the default list, desktop windows and toolbar, and
        /// finally configures sync with this machine's device id.
        /// </summary>
        internal void InitConfig(string userEmail)
        {
            dbPtah = "data\\" + userEmail + ".db";
            ConfigSys cSys = new ConfigSys();
            InitDBConn(dbPtah);
            cSys.LoadClientConfig();
            cSys.LoadUserConfig();
            // UserEmail, UserPw and EndDate read ConfigSys, so this line must follow
            // LoadClientConfig and LoadUserConfig.
            new UserVerify().Init(UserEmail, UserPw, EndDate);
            // 默认文件夹是此账户的, 切换账户后重新读
            mDefFolderId = "";

            InitZone(ConfigSys.TimeZone);
            InitTreeStatus(ConfigSys.NavTreeStatus);

            try
            {
                _defViewListParam = new ThingListParam(ConfigSys.DefListViewParam);
                _defListOrder = new ThingsOrderParam(ConfigSys.DefListOrder);
            }
            catch
            {
                _defViewListParam.ListType = emThingListType.Folder;
                _defViewListParam.Factor = "0";
            }

            try
            {
                // A parse failure in either string is rethrown as a new Exception whose message
                // ends with the inner message; the inner exception object is not attached.
                _deskWinsConfig = InitDeskWinConfig(ConfigSys.DeskWins);
                _toolBtnsConfig = InitToolBtnConfig(ConfigSys.ToolBtns);
            }
            catch (Exception ex)
            {
                throw new Exception("加载工具栏、桌面窗口配置失败！" + ex.Message);
            }
            //同步服务器
            SyncDataSys.GetInstance().InitConfig(ConfigSys.LastSyncTime, ConfigSys.ServerSyncTime, SyncUrl, SyncVerifyUrl, GetDeviceId());
        }

        /// <summary>
        /// Prepares the login dialog for an account. An email not in userAccounts (compared
        /// case-insensitively) clears UserVerify's email and password, nulls its end date and
        /// returns false. Otherwise it opens that account's database and reloads only the client
        /// config, then fills UserVerify from its UserEmail, UserPw and EndDate entries. User
        /// config and window settings are left to InitConfig.
        /// </summary>
        internal bool SetTempConfigForLogin(string userEmail)
        {
            if (!userAccounts.Contains(userEmail, StringComparer.OrdinalIgnoreCase))
            {
                string empty = "";
                UserVerify.UserEmail = empty;
                UserVerify.Pw = empty;
                UserVerify.EndDate = new DateTime?();
                return false;
            }
            dbPtah = "data\\" + userEmail + ".db";
            this.InitDBConn(dbPtah);
            // 客户端配置缓存换成此账户的, 否则登录窗口读写 AutoLogin 时用的是上一个数据库的缓存
            new ConfigSys().LoadClientConfig();

            NameValueCollection config = new ConfigSys().GetClientConfig();
            new UserVerify().Init(config["UserEmail"], config["UserPw"], config["EndDate"]);
            return true;
        }

        /// <summary>
        /// Null is ignored, so the previous value stays; a non-null value is cached and its
        /// ToString form is saved to ConfigSys.
        /// </summary>
        public static ThingListParam DefViewListParam
        {
            get { return _defViewListParam; }
            set
            {
                if (value == null)
                    return;
                _defViewListParam = value;
                ConfigSys.DefListViewParam = value.ToString();
            }
        }

        /// <summary>
        /// Built from ConfigSys on first use when InitConfig has not set it; null assignments are
        /// ignored.
        /// </summary>
        public static ThingsOrderParam DefListOrder
        {
            get
            {
                if (_defListOrder == null)
                    _defListOrder = new ThingsOrderParam(ConfigSys.DefListOrder);
                return _defListOrder;
            }
            set
            {
                if (value == null)
                    return;
                _defListOrder = value;
                ConfigSys.DefListOrder = value.ToString();
            }
        }


        /// <summary>
        /// Pass-through to ConfigSys, so the stored value belongs to the currently connected
        /// account's database.
        /// </summary>
        public static string GetThingTreeExplandStr(string thingId)
        {
            return ConfigSys.GetThingTreeExplandStr(thingId);
        }

        public static void SetThingTreeExplandStr(string thingId, string value)
        {
            ConfigSys.SetThingTreeExplandStr(thingId, value);
        }

        /// <summary>
        /// Pass-through to ConfigSys for the status stored for one thing id.
        /// </summary>
        public static emThingStatus GetThingTreeStatus(string thingId)
        {
            return ConfigSys.GetThingTreeStatus(thingId);
        }

        public static void SetThingTreeStatus(string thingId, emThingStatus value)
        {
            ConfigSys.SetThingTreeStatus(thingId, value);
        }
        #endregion

        #region 导航栏
        /// <summary>
        /// One collection object that InitTreeStatus clears and refills in place for each account.
        /// </summary>
        private static NameValueCollection _navTreeStatus = new NameValueCollection();

        /// <summary>
        /// The setter copies the given collection, so later changes to the caller's object do not
        /// leak in, then persists it with JoinPairs. Null only clears the in-memory collection;
        /// ConfigSys.NavTreeStatus keeps its stored string.
        /// </summary>
        public static NameValueCollection NavTreeStatus
        {
            get { return _navTreeStatus; }
            set
            {
                if (value == null)
                {
                    _navTreeStatus.Clear();
                    return;
                }
                _navTreeStatus = new NameValueCollection(value);
                ConfigSys.NavTreeStatus = JoinPairs(_navTreeStatus);
            }
        }

        /// <summary>
        /// 树的展开状态存为 "key,value;key,value;"
        /// </summary>
        private static string JoinPairs(NameValueCollection v)
        {
            // Each key is followed by its value and ';', so {a:1, b:0} gives "a,1;b,0;". A key
            // holding several values gets them comma-joined by the indexer, so a:1 and a:2 gives
            // "a,1,2;", and ParsePairs reads that back as a:1 because fields after the second are
            // ignored.
            StringBuilder sb = new StringBuilder();
            for (int i = 0, e = v.Count; i < e; i++)
            {
                sb.Append(v.GetKey(i) + "," + v[i] + ";");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Splits on ';' and then ','; segments with fewer than two fields, including the empty one
        /// after a trailing ';', are skipped. Duplicate keys accumulate as extra values through
        /// Add, and a null string yields an empty collection.
        /// </summary>
        private static NameValueCollection ParsePairs(string s)
        {
            NameValueCollection c = new NameValueCollection();
            foreach (string s1 in (s ?? "").Split(';'))
            {
                string[] ss = s1.Split(',');
                if (ss.Length >= 2)
                    c.Add(ss[0], ss[1]);
            }
            return c;
        }

        /// <summary>
        /// Clears and refills the existing collection rather than replacing it, so references
        /// obtained earlier from NavTreeStatus stay current.
        /// </summary>
        private void InitTreeStatus(string s)
        {
            _navTreeStatus.Clear();
            _navTreeStatus.Add(ParsePairs(s));
        }
        #endregion

        #region 工具栏配置
        /// <summary>
        /// Buttons are stored as "type=X;factor=Y" joined by '&amp;', so [Tag/5, Folder/0] becomes
        /// "type=Tag;factor=5&amp;type=Folder;factor=0". A factor containing '&amp;' would split
        /// the entry on reload. The getter returns the live list, and only assigning the property
        /// saves.
        /// </summary>
        public static IList<ThingListParam> ToolBtnsConfig
        {
            get { return _toolBtnsConfig; }
            set
            {
                _toolBtnsConfig = value;
                StringBuilder sb = new StringBuilder();
                if (value != null)
                {
                    foreach (ThingListParam t in value)
                    {
                        sb.Append("type=" + t.ListType.ToString() + ";");
                        sb.Append("factor=" + t.Factor + "&");
                    }
                }
                // Drops the final '&'; an empty or null list stores an empty string.
                ConfigSys.ToolBtns = sb.Length > 0 ? sb.Remove(sb.Length - 1, 1).ToString() : "";
            }
        }

        /// <summary>
        /// Splits on '&amp;' and passes each non-blank segment to the ThingListParam string
        /// constructor, so an empty string gives an empty list.
        /// </summary>
        private IList<ThingListParam> InitToolBtnConfig(string toolBtnStr)
        {
            string[] ss = toolBtnStr.Split('&');
            IList<ThingListParam> ls = new List<ThingListParam>();
            foreach (string s in ss)
            {
                if (string.IsNullOrWhiteSpace(s)) { continue; }
                ls.Add(new ThingListParam(s));
            }
            return ls;
        }

        /// <summary>
        /// Compares with ThingListParam.Equals against every configured button.
        /// </summary>
        public bool IsHaveToolBtn(ThingListParam t)
        {
            foreach (ThingListParam m in ToolBtnsConfig)
            {
                if (t.Equals(m)) { return true; }
            }
            return false;
        }
        #endregion

        #region 桌面窗口配置
        /// <summary>
        /// Each window is stored as
        /// "type=..;factor=..;x=..;y=..;w=..;h=..;hide=1|0;backcolor=r,g,b", and windows are joined
        /// by '&amp;' with the last '&amp;' removed. The getter returns the live list, so adding to
        /// it persists nothing until the property is assigned, as AddDeskWin does.
        /// </summary>
        public static IList<DeskWinConfig> DeskWinsConfig
        {
            get { return _deskWinsConfig; }
            set
            {
                _deskWinsConfig = value;
                StringBuilder sb = new StringBuilder();
                if (value != null)
                {
                    foreach (DeskWinConfig t in value)
                    {
                        sb.Append("type=" + t.ListParam.ListType.ToString() + ";");
                        sb.Append("factor=" + t.ListParam.Factor + ";");
                        sb.Append("x=" + t.DeskWinProp.x + ";");
                        sb.Append("y=" + t.DeskWinProp.y + ";");
                        sb.Append("w=" + t.DeskWinProp.w + ";");
                        sb.Append("h=" + t.DeskWinProp.h + ";");
                        sb.Append("hide=" + (t.DeskWinProp.hide ? "1" : "0") + ";");
                        Color c = t.DeskWinProp.backColor;
                        sb.Append("backcolor=" + c.R.ToString() + "," + c.G.ToString() + "," + c.B.ToString() + "&");
                    }
                }
                ConfigSys.DeskWins = sb.Length > 0 ? sb.Remove(sb.Length - 1, 1).ToString() : "";
            }
        }

        /// <summary>
        /// Same splitting as InitToolBtnConfig: blank segments are skipped, and each remaining one
        /// goes to the DeskWinConfig string constructor.
        /// </summary>
        private IList<DeskWinConfig> InitDeskWinConfig(string deskConfigStr)
        {
            string[] ss = deskConfigStr.Split('&');
            IList<DeskWinConfig> ls = new List<DeskWinConfig>();
            foreach (string s in ss)
            {
                if (string.IsNullOrWhiteSpace(s)) { continue; }
                ls.Add(new DeskWinConfig(s));
            }
            return ls;
        }

        /// <summary>
        /// Compares with DeskWinConfig.Equals against every configured desktop window.
        /// </summary>
        public bool IsHaveDeskWin(DeskWinConfig t)
        {
            foreach (DeskWinConfig m in DeskWinsConfig)
            {
                if (t.Equals(m)) { return true; }
            }
            return false;
        }
        #endregion

        #region 回顾
        /// <summary>
        /// The setter appends ';' after every item, so the getter's Split returns a trailing empty
        /// string: ["a","b"] is stored as "a;b;" and reads back as ["a","b",""]. An empty stored
        /// string reads back as one empty item.
        /// </summary>
        public static IList<string> ReviewTagTreeStatus
        {
            get
            {
                List<string> ls = new List<string>();
                foreach (string s in ConfigSys.ReviewTagTreeStatus.Split(';'))
                {
                    ls.Add(s);
                }
                return ls;
            }
            set
            {
                StringBuilder sb = new StringBuilder();
                if (value != null)
                {
                    foreach (string s in value)
                    {
                        sb.Append(s + ";");
                    }
                }
                ConfigSys.ReviewTagTreeStatus = sb.ToString();
            }
        }

        /// <summary>
        /// Pass-through to ConfigSys for the current account.
        /// </summary>
        public static bool IsReviewSingle
        {
            get
            {
                return ConfigSys.IsReviewSingle;
            }
            set
            {
                ConfigSys.IsReviewSingle = value;
            }
        }

        /// <summary>
        /// Pass-through index into the review options, stored by ConfigSys.
        /// </summary>
        public static int ReviewOPIndex
        {
            get
            {
                return ConfigSys.ReviewOPIndex;
            }
            set
            {
                ConfigSys.ReviewOPIndex = value;
            }
        }

        /// <summary>
        /// Stored in the same "item;" form as ReviewTagTreeStatus, so it reads back with a trailing
        /// empty item.
        /// </summary>
        public static IList<string> ReviewCheckedId
        {
            get
            {
                List<string> ls = new List<string>();
                foreach (string s in ConfigSys.ReviewCheckedId.Split(';'))
                {
                    ls.Add(s);
                }
                if (ls.Count < 1)
                    ls.Add("0d~0d");
                return ls;
            }
            set
            {
                StringBuilder sb = new StringBuilder();
                if (value != null)
                {
                    foreach (string s in value)
                    {
                        sb.Append(s + ";");
                    }
                }
                ConfigSys.ReviewCheckedId = sb.ToString();
            }
        }

        /// <summary>
        /// Stored as the order direction and field joined by a comma, with OrderDir first. An empty
        /// value gives a default ThingsOrderParam; a non-empty value without a comma throws
        /// IndexOutOfRangeException on ss[1].
        /// </summary>
        public static ThingsOrderParam ReviewThingsOrder
        {
            get
            {
                ThingsOrderParam order;
                string s = ConfigSys.ReviewThingsOrder;
                if (string.IsNullOrEmpty(s))
                {
                    order = new ThingsOrderParam();
                }
                else
                {
                    string[] ss = s.Split(',');
                    order = new ThingsOrderParam(ss[0], ss[1]);
                }
                return order;
            }
            set
            {
                ConfigSys.ReviewThingsOrder = value.OrderDir.ToString() + "," + value.OrderField.ToString();
            }
        }

        /// <summary>
        /// Pass-through to ConfigSys for the current account.
        /// </summary>
        public static string ReviewTimeField
        {
            get
            {
                return ConfigSys.ReviewTimeField;
            }
            set
            {
                ConfigSys.ReviewTimeField = value;
            }
        }
        #endregion

        /// <summary>
        /// True while time conversion follows the computer's zone; only SaveTimeZoneConfig sets it
        /// false and only SetTimeZoneIsComputer sets it back to true.
        /// </summary>
        private static bool isComputerTimeZone = true;

        public static bool IsComputerTimeZone
        {
            get { return isComputerTimeZone; }
        }

        /// <summary>
        /// Sets the global offset and zone name from the local time zone.
        /// </summary>
        private void InitZone(string str)
        {
            // GetUtcOffset includes daylight saving, so the offset matches local clock time.
            DateTimeSys.SysUtcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            DateTimeSys.SysZoneName = TimeZoneInfo.Local.DisplayName;
        }

        /// <summary>
        /// Ignored when the name equals the current zone name. Otherwise it stores "name;offset",
        /// where a positive offset gets a '+' and a negative one keeps the minus from
        /// TimeSpan.ToString, so 8 hours gives "name;+08:00:00". It then applies the zone, stops
        /// following the computer zone, clears the TagSys cache and raises TimeZoneChanged.
        /// </summary>
        public void SaveTimeZoneConfig(string name, TimeSpan zone)
        {
            if (name == DateTimeSys.SysZoneName)
                return;

            ConfigSys.TimeZone = name + ";" + (zone.Ticks > 0 ? "+" : "") + zone.ToString();

            DateTimeSys.SysUtcOffset = zone;
            DateTimeSys.SysZoneName = name;
            isComputerTimeZone = false;
            TagSys.SetCacheNullNotTagHandled();
            if (TimeZoneChanged != null)
                TimeZoneChanged(null, null);
        }
        /// <summary>
        /// Stores the literal "Computer", returns to the local zone's current offset and name,
        /// clears the TagSys cache and raises TimeZoneChanged.
        /// </summary>
        public void SetTimeZoneIsComputer()
        {
            ConfigSys.TimeZone = "Computer";
            isComputerTimeZone = true;
            DateTimeSys.SysUtcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            DateTimeSys.SysZoneName = TimeZoneInfo.Local.DisplayName;
            TagSys.SetCacheNullNotTagHandled();
            if (TimeZoneChanged != null)
                TimeZoneChanged(null, null);
        }

        /// <summary>
        /// ClearCachedData makes TimeZoneInfo.Local re-read the system setting; the offset is
        /// refreshed only when the computer zone is in use, but the cache is cleared and the event
        /// raised in both cases.
        /// </summary>
        public void ComputerTimeZoneChanged()
        {
            if (IsComputerTimeZone)
            {
                TimeZoneInfo.ClearCachedData();
                DateTimeSys.SysUtcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
                DateTimeSys.SysZoneName = TimeZoneInfo.Local.DisplayName;
            }
            TagSys.SetCacheNullNotTagHandled();
            if (TimeZoneChanged != null)
                TimeZoneChanged(null, null);
        }
        #endregion


        /// <summary>
        /// The device id is kept in the exe's appSettings, so all accounts on this machine share
        /// it.
        /// </summary>
        private const string Key_DeviceId = "DeviceId";
        /// <summary>
        /// Returns the saved id when there is one. Otherwise it takes the first non-empty processor
        /// value among UniqueId, ProcessorId, Name and Manufacturer, falling back to a random GUID.
        /// It prefixes "windows", appends the baseboard serial, cuts the result to 40 characters
        /// and saves it. For example "windows" (7) plus a 16-character processor id plus a
        /// 20-character serial makes 43 characters, cut to 40.
        /// </summary>
        private string GetDeviceId()
        {
            string deviceId = GetString(Key_DeviceId, "");
            if (deviceId.Length > 0)
                return deviceId;
            string cpuId = identifier("Win32_Processor", "UniqueId");
            if (cpuId == "")
            {
                cpuId = identifier("Win32_Processor", "ProcessorId");
                if (cpuId == "")
                {
                    cpuId = identifier("Win32_Processor", "Name");
                    if (cpuId == "")
                    {
                        cpuId = identifier("Win32_Processor", "Manufacturer");
                        if (cpuId == "")
                        {
                            // 无 WMI 时, 用一个随机 ID, 保存后不再变
                            cpuId = Guid.NewGuid().ToString("N");
                        }
                    }
                }
            }
            deviceId = "windows" + cpuId;
            string mboard = "";
            mboard += identifier("Win32_BaseBoard", "SerialNumber");
            deviceId += mboard;
            deviceId = deviceId.Length > 40 ? deviceId.Substring(0, 40) : deviceId;
            SaveAppSettings(Key_DeviceId, deviceId);
            return deviceId;
        }

        /// <summary>
        /// Returns the property of the first WMI instance that has a non-null value, as text, or ""
        /// when the class cannot be created or no instance yields a value. A null value makes
        /// ToString throw, which is caught, and the loop moves on to the next instance.
        /// </summary>
        private static string identifier(string wmiClass, string wmiProperty)
        {
            string result = "";
            ManagementClass mc;
            try
            {
                mc = new ManagementClass(wmiClass);
            }
            catch (NotImplementedException)
            {
                return result;// 无 WMI (Mono)
            }
            foreach (ManagementObject mo in mc.GetInstances())
            {
                if (result == "")
                {
                    try
                    {
                        result = mo[wmiProperty].ToString();
                        break;
                    }
                    catch
                    {
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// replace  ConfigSys
        /// </summary>
        #region
        /// <summary>
        /// //重建下次日期 时间
        /// </summary>
        public static DateTime BuildEventNextDate
        {
            // Pass-through to ConfigSys; the value belongs to the connected account's database.
            get
            {
                return ConfigSys.BuildEventNextDate;
            }
            set
            {
                ConfigSys.BuildEventNextDate = value;
            }
        }

        //登录用户
        public static string UserEmail
        {
            // Pass-through to ConfigSys for the account loaded by InitConfig.
            get
            {
                return ConfigSys.UserEmail;
            }
            set
            {
                ConfigSys.UserEmail = value;
            }
        }
        //登录密码
        public static string UserPw
        {
            // Pass-through to ConfigSys, read together with UserEmail when InitConfig initialises
            // UserVerify.
            get
            {
                return ConfigSys.UserPw;
            }
            set
            {
                ConfigSys.UserPw = value;
            }
        }

        /// <summary>
        /// 到期日
        /// </summary>
        public static string EndDate
        {
            // Kept as a string in ConfigSys and passed to UserVerify.Init as is.
            get
            {
                return ConfigSys.EndDate;
            }
            set
            {
                ConfigSys.EndDate = value;
            }
        }
        /// <summary>
        /// 是否自动登陆
        /// </summary>
        public static bool AutoLogin
        {
            // Pass-through to ConfigSys.AutoLogin.
            get
            {
                return ConfigSys.AutoLogin;
            }
            set
            {
                ConfigSys.AutoLogin = value;
            }
        }

        /// <summary>
        /// 最后一次下载文件的时间
        /// </summary>
        public static DateTime AnnexLastDownloadTime
        {
            // Pass-through to ConfigSys for the current account.
            get
            {
                return ConfigSys.AnnexLastDownloadTime;
            }
            set
            {
                ConfigSys.AnnexLastDownloadTime = value;
            }
        }

        /// <summary>
        /// 添加附件标准日期。比此日期早的不处理
        /// </summary>
        public static DateTime AddAnnexDate
        {
            // Pass-through to ConfigSys for the current account.
            get
            {
                return ConfigSys.AddAnnexDate;
            }
            set
            {
                ConfigSys.AddAnnexDate = value;
            }
        }

        //根目录ID
        static string mDefFolderId = "";
        /// <summary>
        /// Returns when the value equals the current DateTimeSys.WeekOneDay. Otherwise it persists
        /// through ConfigSys.SetWeekOne, updates DateTimeSys and raises WeekOneDayChanged with null
        /// arguments.
        /// </summary>
        public void SaveWeekOneConfig(int weekOne)
        {
            if (weekOne == DateTimeSys.WeekOneDay)
                return;
            ConfigSys cSys = new ConfigSys();
            cSys.SetWeekOne(weekOne);
            DateTimeSys.WeekOneDay = weekOne;
            if (WeekOneDayChanged != null)
                WeekOneDayChanged(null, null);
        }
        /// <summary>
        /// 默认事件清单文件夹ID 为空时，表示不隶属于此文件夹     
        /// </summary>
        public static string DefaultFolderId
        {
            // An empty cache is reloaded from ConfigSys on every get, so an empty stored id is
            // re-read each time; InitConfig empties the cache when the account changes.
            get
            {
                if (string.IsNullOrEmpty(mDefFolderId))
                {
                    mDefFolderId = new ConfigSys().DefaultFolderId;
                }
                return mDefFolderId;
            }
            set
            {
                mDefFolderId = value;
                new ConfigSys().DefaultFolderId = value;
            }
        }

        /// <summary>
        /// Pass-through to ConfigSys, read and written as stored.
        /// </summary>
        public static string EntryPw
        {
            get
            {
                return ConfigSys.EntryPw;
            }
            set
            {
                ConfigSys.EntryPw = value;
            }
        }

        #endregion
    }
}
