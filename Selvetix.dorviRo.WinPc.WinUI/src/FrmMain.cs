using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;

using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Annex;
using Selvetix.dorviRo.WinPc.WinUI.Account;
using Selvetix.dorviRo.WinPc.WinUI.Admin;
using Selvetix.dorviRo.WinPc.WinUI.Things;
using Selvetix.dorviRo.WinPc.WinUI.ThingList;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.WinUI.Properties;
using Selvetix.dorviRo.WinPc.Entity;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;



namespace Selvetix.dorviRo.WinPc.WinUI
{
    public sealed class FrmMain : Form
    {
        /// <summary>
        /// Raised by SetListList after the inner list form gets a new ThingListParam, so
        /// subscribers see every switch made from the toolbar, the search box or the overdue
        /// button.
        /// </summary>
        public event EventHandler TagTsbtnClick;

        /// <summary>
        /// Built in FrmMain_Load and hung under tsmiSkin; its ColorSelected handler reads CurrColor
        /// to recolor panTop and store the choice.
        /// </summary>
        private CmsDeskWinSkin _cmsSkin;
        /// <summary>
        /// Only one search window is kept; OpenSearch closes any earlier instance before it shows a
        /// new one.
        /// </summary>
        private FrmSearch _frmSearch;

        /// <summary>
        /// Drag-start state for toolbar buttons. toolBtn_MouseDown sets it on a left press,
        /// toolBtn_MouseUp clears it, and toolBtn_MouseMove reads it to decide when a press becomes
        /// a drag.
        /// </summary>
        bool bMouseDown;
        int tx;
        int ty;
        /// <summary>
        /// Outer one-pixel frame color drawn by OnPaint around the borderless form; penBorderWrite
        /// draws the white line just inside it.
        /// </summary>
        Pen penBorder = new Pen(Color.FromArgb(255, 112, 161, 186));
        Pen penBorderWrite = new Pen(Color.FromArgb(255, 255, 255, 255));
        /// <summary>
        /// The toolbar button being dragged. It is either an existing button picked up in
        /// toolBtn_MouseMove or a new button built in tsTool_DragEnter from a navigation node.
        /// DragOver moves it and DragLeave removes it.
        /// </summary>
        private ToolStripButton _drapToolBtn;
        /// <summary>
        /// Mouse X at the last move in tsTool_DragOver; the next move waits until the pointer is at
        /// least 10 pixels away, so the button does not jump back and forth while hovering.
        /// </summary>
        private int _overX;
        /// <summary>
        /// One-shot timer for the first sync after start-up. It has a 3000 ms interval,
        /// SetAndStarAutoSync starts it only when the database is not empty, and it stops itself in
        /// its Tick handler so it fires once.
        /// </summary>
        System.Windows.Forms.Timer tmStartOneSync = new System.Windows.Forms.Timer();
        /// <summary>
        /// True when a timer started the current sync rather than the user;
        /// bwUserVerify_RunWorkerCompleted uses it to choose between a status message and a
        /// re-login prompt when verification fails.
        /// </summary>
        bool isAutoSync;
        /// <summary>
        /// Set while a verify, data or annex sync step runs. BeginSyncData and
        /// BeginUserVerifyAndSync return at once while it is set; completion, failure and
        /// CancelSync clear it.
        /// </summary>
        bool inSync;
        /// <summary>
        /// True while a data-change sync waits on tmDataChangeSync; SyncAfterDataChange ignores
        /// further changes while it is set, and both sync entry points reset it.
        /// </summary>
        bool mDataChangeSyncEnable = false;
        /// <summary>
        /// Debounce timer for data changes, with the 2000 ms interval set in SetAndStarAutoSync;
        /// its Tick runs BeginSyncData without a fresh user check.
        /// </summary>
        System.Windows.Forms.Timer tmDataChangeSync = new System.Windows.Forms.Timer();
        /// <summary>
        /// Created on the first BeginUserVerifyAndSync and reused. Its DoWork asks the server to
        /// verify the account, and its completion handler starts the data sync only for a result of
        /// 1 or 2.
        /// </summary>
        private BackgroundWorker bwUserVerify;

        private IContainer components;
        private ToolStripEx tsTool;
        private ToolStripButton tsbtnTodo;
        private NotifyIcon nfiMain;
        private ContextMenuStrip cmsNfi;
        private ToolStripMenuItem tsmiDisMainFrm;
        private ToolStripMenuItem tsmiAddEvent;
        private Label lblMsg;
        private BtnTextbox txtSearch;
        private ContextMenuStrip cmsTagTool;
        private ToolStripMenuItem tsmiTagToolBtnRemove;
        private ContextMenuStrip cmsSet;
        private PanelMoveFrm panTitle;
        private PanelMoveFrm panelBottom;
        public Panel panMain;
        private Panel panel1;
        private ToolStripMenuItem tsmiLastSync;
        private PicMoveFrm picLogo;
        private ToolTip toolTip1;
        private Button btnSync;
        private Label lblAccount;
        private Label lblNotic;
        private Button btnSet;
        private Button btnCalendar;
        private Button btnTag;
        private Button btnThingEditEnable;
        private Button btnBotSet;
        private PanelMoveFrm panTop;
        private ToolStripMenuItem tsmiSkin;
        private Button btnReview;
        private Button btnThingList;

        /// <summary>
        /// Builds the controls, then sets up hotkeys, static event subscriptions and sync timers.
        /// The subscriptions are on static events, so FrmMain_Disposed must remove each one or the
        /// publishers would keep calling into a disposed form.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
            // Limits maximizing to the primary screen's working area; the form has no standard
            // frame, so without this a maximized window would cover the taskbar.
            this.MaximizedBounds = Screen.PrimaryScreen.WorkingArea;

            // RegHotkey reads this.Handle, which creates the window handle here in the
            // constructor; the hotkeys are bound to that handle, and UnRegHotkey must pass the
            // same one.
            this.RegHotkey();
            lblNotic.Visible = false;
            nfiMain.Text = ProductName;

            // Lets ConfigCenter react when the system clock or time zone changes.
            Microsoft.Win32.SystemEvents.TimeChanged += new EventHandler(SystemEvents_TimeChanged);
            this.Disposed += new EventHandler(FrmMain_Disposed);

            // Each handler below refreshes the toolbar, the overdue count or the sync state when
            // data or sync events are raised anywhere in the program.
            TagSys.TagHandled += new TagHandler(TagSys_TagAfterDo);
            ThingSys.EventHandled += new TtThingHandler(EventSys_EventDoAfter);
            ConfigCenter.TimeZoneChanged += new EventHandler(ConfigSys_TimeZoneChanged);
            Tool.DataReload += new EventHandler(WUITool_DataRe);
            SyncDataSys.SyncDataCompleted += new SyncDataHandler(syncSys_AyncDataCompleted);
            SyncDataSys.SyncGetServerDataCompleted += SyncDataSys_SyncGetServerDataCompleted;
            AnnexSync.SyncAnnexCompleted += new SyncDataHandler(AnnexSync_SyncAnnexCompleted);

            // InitAutoSync must run first because it attaches the Tick handlers;
            // SetAndStarAutoSync then sets the intervals and may start the start-up timer.
            InitAutoSync();
            SetAndStarAutoSync();
        }

        /// <summary>
        /// Runs before the window first appears. It applies the saved size, position and skin
        /// color, builds the toolbar from ConfigCenter.ToolBtnsConfig, loads the thing list as the
        /// inner form and fills the account menu.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            SetTextAndAccount();
            lblMsg.Visible = false;
            nfiMain.Text = nfiMain.BalloonTipTitle = ProductName;
            SetFrmDis();
            InitToolBtn();
            SetFrm("Selvetix.dorviRo.WinPc.WinUI.ThingList.FrmThingsMain");
            SetUserAccountMenu();
            
            // The last-sync menu item shows the time of the last sync and also starts a manual
            // sync when clicked.
            tsmiLastSync.Text = (new Tool()).GetLastSyncTime();

            _cmsSkin = new CmsDeskWinSkin(false);
            _cmsSkin.ColorSelected += _cmsSkin_ColorSelected;
            tsmiSkin.DropDown = _cmsSkin;
        }


        /// <summary>
        /// Runs after the window first appears, so its dialogs have an owner on screen. It first
        /// offers database setup if the database is empty. Then it shows either the first-run guide
        /// or, on later runs, a prompt to clear a recycle bin that holds more than 300 entries.
        /// </summary>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            this.HandleNullDb();
            if (ConfigCenter.IsFirstInit < 2)//首次运行软件和初始化数据库后运行这里，这句话必须放在这里，否则无法初始化数据库
            {
                FrmGuide frm = new FrmGuide();
                frm.ShowDialog();
            }
            else
            {
                if (new Selvetix.dorviRo.WinPc.Sys.ThingSys().GetRecycleCount() > 300)
                {
                    if (MessageBoxMy.MsgBoxMy(this, "回收站已超过300条，请清理一下回收站。") == System.Windows.Forms.DialogResult.OK)
                    {
                        (new FrmRecycle()).Show(this);
                    }
                }
            }

            // When the program runs from a folder other than the stored one, the new folder is
            // saved first and ThingSys.SetNoSetAnnexPath is called afterwards.
            if (new ConfigCenter().AppPath != Application.StartupPath)
            {
                new ConfigCenter().AppPath = Application.StartupPath;
                new ThingSys().SetNoSetAnnexPath();
            }

        }



        /// <summary>
        /// Removes every subscription added in the constructor. Delegates made with new compare
        /// equal by target and method, so each -= removes the matching handler even though it is a
        /// different delegate instance.
        /// </summary>
        private void FrmMain_Disposed(object sender, EventArgs e)
        {
            SystemEvents.TimeChanged -= new EventHandler(SystemEvents_TimeChanged);

            TagSys.TagHandled -= new TagHandler(TagSys_TagAfterDo);
            ThingSys.EventHandled -= new TtThingHandler(EventSys_EventDoAfter);
            ConfigCenter.TimeZoneChanged -= new EventHandler(ConfigSys_TimeZoneChanged);
            Tool.DataReload -= new EventHandler(WUITool_DataRe);
            SyncDataSys.SyncDataCompleted -= new SyncDataHandler(syncSys_AyncDataCompleted);
            SyncDataSys.SyncGetServerDataCompleted -= SyncDataSys_SyncGetServerDataCompleted;
            AnnexSync.SyncAnnexCompleted -= new SyncDataHandler(AnnexSync_SyncAnnexCompleted);

        }

        /// <summary>
        /// Message 1281 brings up the main window through ConfigCenter.DisMainWin and skips default
        /// processing; every other message goes on to the base class.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            if (m.Msg == 1281)
            {

                new ConfigCenter().DisMainWin();
                return;
            }
            base.DefWndProc(ref m);
        }



        /// <summary>
        /// Does nothing unless ConfigCenter reports an empty database. Otherwise it shows FrmInitDB
        /// modally and reads doType after the dialog closes. The value "init" builds a fresh local
        /// database, and any other answer starts a user-triggered verify-and-sync.
        /// </summary>
        private void HandleNullDb()
        {
            if (!new ConfigCenter().IsNullDb()) { return; }
            FrmInitDB frm = new FrmInitDB();
            frm.ShowDialog(this);
            string doType = frm.doType;
            // The dialog is disposed only after doType has been read from it.
            frm.Dispose();
            if (doType == "init")
            {
                InitNewDb();
            }
            else
            {
                btnSync_Click(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Creates the database, writes the configuration for the current account, then raises
        /// Tool's reload, so WUITool_DataRe rebuilds the toolbar and desk windows from the new
        /// data.
        /// </summary>
        private void InitNewDb()
        {
            Tool.DisFrmMsg("正在初始化数据库...", this, 3);
            // Lets the progress message paint before the blocking initialization starts.
            Application.DoEvents();
            new ConfigCenter().InitNewDb();
            new ConfigCenter().InitConfig(UserVerify.UserEmail);
            new Tool().DoDataReload();
        }

        /// <summary>
        /// Draws a two-line frame because the form has no system border: one line at the client
        /// edge and a white line one pixel inside it. The form's Padding of 2 keeps docked panels
        /// from covering both lines.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.DesignMode) { return; }
            Graphics g = e.Graphics;
            int w = this.ClientSize.Width;
            int h = this.ClientSize.Height;
            g.DrawRectangle(penBorder, 0, 0, w - 1, h - 1);//外围边线
            g.DrawRectangle(penBorderWrite, 1, 1, w - 3, h - 3);//内围边线

        }

        /// <summary>
        /// Turns a left press near the edge into a system resize. Corners use a 20-pixel zone and
        /// straight edges 10 pixels; the bottom-right corner also needs X within 10 pixels of the
        /// right edge. A press anywhere else does nothing.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.DesignMode) { return; }
            if (e.Button != MouseButtons.Left) return;
            // Releases the mouse capture so the system sizing loop started by the message below
            // can take the mouse.
            WinAPI.ReleaseCapture();
            int sizeCommand;
            // Corners are tested before edges so a corner press is not read as one edge. Example:
            // on a 927×465 form, a press at (5, 300) misses every corner and lies within 10 pixels
            // of the left, giving 1.
            if (e.X < 20 & e.Y < 20)
            {
                sizeCommand = 4;
            }
            else if (e.X > this.Width - 10 & e.Y > this.Height - 20)
            {
                sizeCommand = 8;
            }
            else if (e.X < 20 & e.Y > this.Height - 20)
            {
                sizeCommand = 7;
            }
            else if (e.X > this.Width - 20 & e.Y < 20)
            {
                sizeCommand = 5;
            }
            else if (e.X < 10)
            {
                sizeCommand = 1;
            }
            else if (e.X > this.Width - 10)
            {
                sizeCommand = 2;
            }
            else if (e.Y < 10)
            {
                sizeCommand = 3;
            }
            else if (e.Y > this.Height - 10)
            {
                sizeCommand = 6;
            }
            else { return; }

            // WM_SYSCOMMAND with SC_SIZE (0xF000) plus the edge code starts a resize from that
            // edge or corner; in the example, 0xF001 sizes from the left edge.
            sizeCommand = 0xF000 + sizeCommand;
            WinAPI.SendMessage(this.Handle, WinAPI.WM_SYSCOMMAND, sizeCommand, 0);
        }

        /// <summary>
        /// Shows the matching resize cursor over the edge zones. It uses 20 pixels for every edge,
        /// so the cursor band is wider than the 10-pixel zone OnMouseDown accepts on straight
        /// edges.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.DesignMode) { return; }
            if (e.X < 20 & e.Y < 20)
            {
                this.Cursor = Cursors.SizeNWSE;
            }
            else if (e.X > this.Width - 20 & e.Y > this.Height - 20)
            {
                this.Cursor = Cursors.SizeNWSE;
            }
            else if (e.X < 20 & e.Y > this.Height - 20)
            {
                this.Cursor = Cursors.SizeNESW;
            }
            else if (e.X > this.Width - 20 & e.Y < 20)
            {
                this.Cursor = Cursors.SizeNESW;
            }
            else if (e.X < 20 | e.X > this.Width - 20)
            {
                this.Cursor = Cursors.SizeWE;
            }
            else if (e.Y < 20 | e.Y > this.Height - 20)
            {
                this.Cursor = Cursors.SizeNS;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Adds the system-menu, maximize and minimize style bits to the borderless style from
        /// FormBorderStyle.None, so those window commands stay available without a drawn frame.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams param = base.CreateParams;
                param.Style = param.Style | 0x80000 | 0x10000 | 0x20000;//WS_SYSMENU | WS_MAXIMIZEBOX | WS_MINIMIZEBOX
                return param;
            }
        }

        /// <summary>
        /// Refreshes the header from the current account: the title, a logo chosen by free or paid
        /// status, and the account label, which CheckAccountTime may replace with an expiry notice.
        /// </summary>
        private void SetTextAndAccount()
        {
            Text = ProductName;
            picLogo.BackgroundImage = UserVerify.IsFreeUser ? Resources.logo1 : Resources.logo_vip;
            lblAccount.Text = UserVerify.UserEmail;
            CheckAccountTime();
        }

        /// <summary>
        /// Keeps the plain email unless EndDate is set and near. Days count from today to EndDate:
        /// 0 to 7 shows a renewal countdown, -1 to -14 shows an expired notice, and any other value
        /// leaves the email. Example: an EndDate three days ahead gives days = 3 and the countdown
        /// with 3.
        /// </summary>
        private void CheckAccountTime()
        {
            if (!UserVerify.EndDate.HasValue) return;
            int days = (UserVerify.EndDate.Value - DateTime.Now.Date).Days;
            if (days >= 0 && days < 8)
            {
                lblAccount.Text = UserVerify.UserEmail + " 会员账户将于 " + days + " 天后到期，请点击这里续期";
            }
            else if (days < 0 && days > -15)
            {
                lblAccount.Text = UserVerify.UserEmail + " 会员账户已到期，请点击这里续期";
            }
        }

        /// <summary>
        /// Rebuilds the account-dependent parts of the window: the header, the inner thing list,
        /// the account menu and the last-sync text. It then runs HandleNullDb in case the current
        /// database is empty; DoEvents lets the changes paint before any setup dialog opens.
        /// </summary>
        internal void ReLoad()
        {
            SetTextAndAccount();
            ConfigCenter.SetInnerForm("Selvetix.dorviRo.WinPc.WinUI.ThingList.FrmThingsMain");
            SetUserAccountMenu();
            
            tsmiLastSync.Text = (new Tool()).GetLastSyncTime();
            Application.DoEvents();
            HandleNullDb();
        }

        /// <summary>
        /// Restores the saved window from ConfigCenter strings in the form "width,height" and
        /// "x,y". A parse failure or a missing part lands in the catch, which uses a centered
        /// 1100×600 window.
        /// </summary>
        private void SetFrmDis()
        {
            //避免winsize设的太小
            var scr = Screen.PrimaryScreen.WorkingArea;
            try
            {
                string[] size = ConfigCenter.WinSize.Split(',');
                int width = int.Parse(size[0].Trim());
                int height = int.Parse(size[1].Trim());
                // Each dimension under 100 is replaced separately, so "80,700" gives 1100×700.
                this.Size = new Size(width < 100 ? 1100 : width, height < 100 ? 600 : height);
                string[] winLocaltion = ConfigCenter.WinLocation.Split(',');
                int x = int.Parse(winLocaltion[0]);
                int y = int.Parse(winLocaltion[1]);
                // A negative Y, or an X beyond 5 pixels left of the right edge of the last screen
                // in Screen.AllScreens, centers the window on the primary working area instead of
                // restoring a position that may be off every screen.
                if (y < 0 || x > (Screen.AllScreens[Screen.AllScreens.Length - 1].Bounds.Right - 5))//副屏被拔走时，主窗口显示位置变更到主屏上
                {
                    this.Location = new Point((scr.Width - this.Width) / 2, (scr.Height - this.Height) / 2);
                }
                else
                {
                    this.Location = new Point(x, y);
                }

                // Only the exact string bool.TrueString maximizes the window.
                if (ConfigCenter.IsWinMax == bool.TrueString) this.WindowState = FormWindowState.Maximized;

                this.panTop.BackColor = ConfigCenter.SkinColor;

            }
            catch
            {
                // The centering here uses the width and height the form has at that moment, before
                // the fallback size is set.
                this.Location = new Point((scr.Width - this.Width) / 2, (scr.Height - this.Height) / 2);
                this.Size = new Size(1100, 600);
            }
        }

        /// <summary>
        /// Switches the inner form by its full class name; ConfigCenter creates and holds
        /// InnerForm.
        /// </summary>
        private void SetFrm(string className)
        {
            ConfigCenter.SetInnerForm(className);
        }

        /// <summary>
        /// Delete and edit update the desk windows and toolbar buttons for the tag before they
        /// schedule a sync. Add only schedules a sync, and sort rebuilds the toolbar without one.
        /// </summary>
        private void TagSys_TagAfterDo(TagHandleArgs arg)
        {
            switch (arg.doType)
            {
                case emTagHandleType.Del:
                    SetDeskWinAfterTagDo(arg.theTag, true);
                    SetToolBtnAfterTagDo(arg.theTag, true);
                    SyncAfterDataChange();
                    break;
                case emTagHandleType.Edit:
                    SetDeskWinAfterTagDo(arg.theTag, false);
                    SetToolBtnAfterTagDo(arg.theTag, false);
                    SyncAfterDataChange();
                    break;
                case emTagHandleType.Add:
                    SyncAfterDataChange();
                    break;
                case emTagHandleType.Sort:
                    InitToolBtn();
                    break;
            }
        }

        private void SystemEvents_TimeChanged(object sender, EventArgs e)
        {
            new ConfigCenter().ComputerTimeZoneChanged();
        }

        private void SetDeskWinAfterTagDo(Entity.Tag t, bool isDel)
        {
            new ConfigCenter().SetDeskWinAfterTagDo(t, isDel);
        }

        private void ConfigSys_TimeZoneChanged(object sender, EventArgs e)
        {
            SetOutTimeBtn();
        }

        /// <summary>
        /// On delete, it removes the buttons of the tag and of all its child tags, then writes the
        /// configuration back. On edit, it renames the first toolbar button that matches the tag.
        /// </summary>
        private void SetToolBtnAfterTagDo(Entity.Tag t, bool isDel)
        {
            if (isDel)
            {
                DelToolBtn(t);
                // Writes the list that DelToolBtn edited in place back through ToolBtnsConfig.
                ConfigCenter.ToolBtnsConfig = ConfigCenter.ToolBtnsConfig;
            }
            else
            {
                for (int i = 1; i < tsTool.Items.Count; i++)
                {
                    ThingListParam item = (ThingListParam)tsTool.Items[i].Tag;
                    if (item.ListType == emThingListType.Tag && item.Factor == t.TagId)
                    {
                        tsTool.Items[i].Text = t.Name;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Works depth-first: child tags are handled before the tag itself, so deleting a parent
        /// removes the buttons for the whole subtree. For each tag, only the first matching button
        /// and the first matching config entry are removed.
        /// </summary>
        private void DelToolBtn(Entity.Tag t)
        {
            foreach (Entity.Tag x in t.ChildTags)
            {
                DelToolBtn(x);
            }

            for (int i = 1; i < tsTool.Items.Count; i++)
            {
                ThingListParam item = (ThingListParam)tsTool.Items[i].Tag;
                if (item.ListType == emThingListType.Tag && item.Factor == t.TagId)
                {
                    tsTool.Items.RemoveAt(i);
                    break;
                }
            }
            foreach (ThingListParam item in ConfigCenter.ToolBtnsConfig)
            {
                if (item.ListType == emThingListType.Tag && item.Factor == t.TagId)
                {
                    // Returning right after Remove ends the foreach before it steps on through a
                    // changed list.
                    ConfigCenter.ToolBtnsConfig.Remove(item);
                    return;
                }
            }
        }

        private void EventSys_EventDoAfter(ThingHandleArgs arg)
        {
            switch (arg.handleType)
            {
                case emThingHandleType.Add:
                case emThingHandleType.Del:
                case emThingHandleType.Edit:
                case emThingHandleType.SetCompleted:
                case emThingHandleType.Revert:
                case emThingHandleType.ToRecycle:
                    SetOutTimeBtn();
                    SyncAfterDataChange();
                    break;
                case emThingHandleType.SetEncrypt:
                case emThingHandleType.SetParent:
                case emThingHandleType.SortChild:
                case emThingHandleType.SetTags:
                case emThingHandleType.SetAnnex:
                case emThingHandleType.SetOften:
                    SyncAfterDataChange();
                    break;
            }
        }
        /// <summary>
        /// Tool.DataReload rebuilds the toolbar from configuration and redraws the desk windows
        /// through ConfigCenter.
        /// </summary>
        private void WUITool_DataRe(object sender, EventArgs e)
        {
            InitToolBtn();
            new ConfigCenter().ReDeskWin();

        }

        /// <summary>
        /// Refreshes the overdue count, then removes every button after index 0, going from the end
        /// backwards so the indexes stay valid. It then adds a button for each configured entry.
        /// Entries with empty menu text are skipped, so ToolBtnsConfig can hold more entries than
        /// there are buttons.
        /// </summary>
        internal void InitToolBtn()
        {
            SetOutTimeBtn();
            for (int i = tsTool.Items.Count - 1; i > 0; i--)
            {
                tsTool.Items.RemoveAt(i);
            }

            foreach (ThingListParam t in ConfigCenter.ToolBtnsConfig)
            {
                ToolStripButton btn = BuildToolBtn(t);
                if (btn != null) tsTool.Items.Add(btn);
            }
        }

        /// <summary>
        /// Returns null when the entry's menu text is blank or whitespace. The full ThingListParam
        /// is kept in the button's Tag, which toolBtn_Click, SaveToolBtnConfig and the tag lookups
        /// read back.
        /// </summary>
        private ToolStripButton BuildToolBtn(ThingListParam t)
        {
            string txt = t.GetMenuText();
            if (string.IsNullOrWhiteSpace(txt))
            {
                return null;
            }
            // Captions are cut to 20 display units by GetCnEnSubString.
            ToolStripButton btn = new ToolStripButton(GetCnEnSubString(txt, 20))
            {
                Tag = t,
                ForeColor = Color.Black,
                DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                ImageScaling = ToolStripItemImageScaling.None
            };
            // These four handlers let the same button open its list on a click and be reordered by
            // dragging.
            btn.MouseDown += new MouseEventHandler(toolBtn_MouseDown);
            btn.Click += new EventHandler(toolBtn_Click);
            btn.MouseMove += new MouseEventHandler(toolBtn_MouseMove);
            btn.MouseUp += new MouseEventHandler(toolBtn_MouseUp);
            btn.Padding = new Padding(5, 0, 0, 0);
            return btn;
        }

        /// <param name="str">要截取的字符串</param>
        /// <param name="length">截取长度 一个汉字长度为2 英文字符长度为1</param>
        private string GetCnEnSubString(string str, int length)
        {
            // Cuts str to fit length display units, adding "..." when it cuts. GB2312 byte counts
            // make a Chinese character 2 units and an ASCII character 1. Example with length 20
            // and 15 Chinese characters: 10 characters (20 bytes) fit, 11 (22 bytes) do not, and
            // the prefix then shrinks until it fits in 17 bytes. The result is 8 characters plus
            // "...", 19 units.
            if (length < 3) { length = 3; }
            int tlength = length >> 1;
            int clength;
            System.Text.Encoding ascii = System.Text.Encoding.GetEncoding("GB2312");
            // The probe length starts at half of length and grows each round by half the unused
            // byte budget, or by one when that half is zero. If it passes str.Length while every
            // prefix fits, the whole string comes back. Example: "abc" with length 20 starts at 10
            // and skips the loop. Thirty ASCII letters probe 10, 15, 17, 18, 19, 20 and 21, then
            // end as 17 letters plus "...".
            while (tlength <= str.Length)
            {
                //当截取的子字符串的长度超标时就减少length 继续测试 
                if ((clength = ascii.GetByteCount(str.Substring(0, tlength))) > length)
                {
                    while (ascii.GetByteCount(str.Substring(0, tlength - 1)) > (length - 3)) { tlength--; }//确保截取的字符串包含汉字时 不超过指定长度 实际需要截取的长度会大室指定的长度 (length-3)
                    return str.Substring(0, tlength - 1) + "...";
                }
                //当截取的子字符串的长度没达到指定长度 则加上剩余的指定长度的1/2 尝试增大截取长度 如果这时剩余的指定长度＝1的话 length/2会等于零就无法加大了 这时要单独加1了
                if ((length - clength >> 1) > 0) { tlength += length - clength >> 1; } else { tlength++; }
            }
            //如果循环完了都没返回值则说明纯粹的字符串长度小于限制的长度
            { return str; }
        }
        
        private void toolBtn_Click(object sender, EventArgs e)
        {
            ThingListParam param = (ThingListParam)((ToolStripButton)sender).Tag;
            // A button without a ThingListParam in its Tag is ignored.
            if (param == null) return;
            // 列表拿到的是副本, 在列表中打开文件夹不改按钮自己的参数
            SetListList(param.Clone());
        }

        private void SetOutTimeBtn()
        {
            int count = new ThingSys().GetTodoSumOutTime(DateTime.Now);
            try
            {
                tsbtnTodo.Text = "超期待办 " + count.ToString();
                tsbtnTodo.DisplayStyle = (count > 0 ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image);
            }
            catch { }
        }

        private void tsbtnTodo_Click(object sender, EventArgs e)
        {
            SetListList(new ThingListParam(emThingListType.OuteTime, string.Empty));
        }

        /// <summary>
        /// The main way to show a list. It clears the title search box unless this is a search and
        /// makes FrmThingsMain the inner form. It then hands over the parameter, raises
        /// TagTsbtnClick and sets the side-panel arrow from whether the tag panel is open.
        /// </summary>
        public void SetListList(ThingListParam param)
        {
            if (param.ListType != emThingListType.Search)
            {
                txtSearch.txtMain.Text = "";
            }
            SetFrm("Selvetix.dorviRo.WinPc.WinUI.ThingList.FrmThingsMain");
            ((FrmThingsMain)ConfigCenter.InnerForm).SetList(param);
            if (this.TagTsbtnClick != null) this.TagTsbtnClick(this, EventArgs.Empty);
            FrmThingsMain frm = (FrmThingsMain)ConfigCenter.InnerForm;
            if (frm == null) return;
            btnTag.BackgroundImage = frm.IsTagFromOpen ? Resources.right : Resources.left;
        }


        /// <summary>
        /// The clicked item's Tag holds the class name of the inner form to show.
        /// </summary>
        private void tsbtnMenu_Click(object sender, EventArgs e)
        {
            txtSearch.txtMain.Text = "";
            SetFrm(((ToolStripItem)sender).Tag.ToString());
        }

        private void tsmiCheckNewVer_Click(object sender, System.EventArgs e)
        {
            new Tool().RunAutoUpdata(true);
        }

        private void tsmiOption_Click(object sender, EventArgs e)
        {
            new FrmSet(0).ShowDialog(this);
        }

        private void tsmiLastSync_Click(object sender, EventArgs e)
        {
            this.btnSync_Click(sender, e);
        }




        /// <summary>
        /// Appends a button for ts at the end of the toolbar without changing ToolBtnsConfig.
        /// </summary>
        internal void AddToolBtn(ThingListParam ts)
        {
            ToolStripButton btn = BuildToolBtn(ts);
            if (btn != null) tsTool.Items.Add(btn);
        }
        
        internal void ClearSearch()
        {
            this.txtSearch.txtMain.Text = "";
        }

        /// <summary>
        /// Opens a non-modal add form for a new child in the default folder; the add button, Ctrl+N
        /// and the add hotkey share it.
        /// </summary>
        private void OpenAdd()
        {
            new FrmAdd(emThingDoType.AddChild, string.Empty, ConfigCenter.DefaultFolderId, string.Empty, string.Empty).Show();
        }

        /// <summary>
        /// Blank or whitespace-only text does nothing; the Enter key in the box is wired here too.
        /// </summary>
        private void txtSearch_BtnClick(object sender, EventArgs e)
        {
            string keyword = txtSearch.txtMain.Text.Trim();
            if (keyword == string.Empty) return;
            SetListList(new ThingListParam(emThingListType.Search, keyword));
            txtSearch.Focus();
        }

        private void tsbtnSetFrm_ButtonClick(object sender, EventArgs e)
        {
            SetFrm(((ToolStripItem)sender).Tag.ToString());
        }

        /// <summary>
        /// Bound to both ResizeEnd and LocationChanged in InitializeComponent, so every move also
        /// saves the size and position.
        /// </summary>
        private void FrmMain_ResizeEnd(object sender, EventArgs e)
        {
            this.SaveSize();
        }

        /// <summary>
        /// doOnMainClose runs before the branch, for every close reason. A user close is always
        /// cancelled and becomes an exit or a hide, depending on ConfigCenter.IsExit.
        /// Application.Exit calls go through, and every other reason, such as system shutdown, runs
        /// Exit for the full shutdown path.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.doOnMainClose();
            switch (e.CloseReason)
            {
                case CloseReason.UserClosing:
                    e.Cancel = true;
                    if (ConfigCenter.IsExit) this.Exit();
                    else this.HideThis();
                    break;
                case CloseReason.ApplicationExitCall:
                    break;
                default:
                    this.Exit();
                    break;
            }
        }

        /// <summary>
        /// Makes the same exit-or-hide choice as a user close, for callers outside the form.
        /// </summary>
        public void CloseOrExit()
        {
            if (ConfigCenter.IsExit) this.Exit();
            else this.HideThis();
        }

        /// <summary>
        /// Lets the thing list run its own close handling; nothing happens when another form type
        /// is shown or the thing list is disposed.
        /// </summary>
        private void doOnMainClose()
        {
            if (ConfigCenter.InnerForm == null) return;
            if (ConfigCenter.InnerForm.GetType() == typeof(FrmThingsMain))
            {
                if (!ConfigCenter.InnerForm.IsDisposed) ((FrmThingsMain)ConfigCenter.InnerForm).doOnMainClose();
            }
        }

        /// <summary>
        /// Runs Tool's exit work, frees the hotkeys, then calls Application.Exit; any exception in
        /// these steps is swallowed.
        /// </summary>
        public void Exit()
        {
            try
            {
                new Tool().DoAtExit();
                this.UnRegHotkey();
                Application.Exit();
            }
            catch { }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            this.OpenSearch();
        }

        /// <summary>
        /// Makes the thing list the inner form, then replaces any open search window with a new one
        /// owned by this form.
        /// </summary>
        private void OpenSearch()
        {
            this.SetFrm("Selvetix.dorviRo.WinPc.WinUI.ThingList.FrmThingsMain");
            if (this._frmSearch != null)
            {
                this._frmSearch.Close();
                this._frmSearch = null;
            }
            this._frmSearch = new FrmSearch();
            this._frmSearch.Show(this);
        }



        private void toolBtn_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left press arms dragging; the press point is kept to measure movement.
            this.bMouseDown = e.Button == MouseButtons.Left;
            this.tx = e.X;
            this.ty = e.Y;
        }

        private void toolBtn_MouseUp(object sender, MouseEventArgs e)
        {
            this.bMouseDown = false;
            this.tx = 0;
            this.ty = 0;
        }

        private void toolBtn_MouseMove(object sender, MouseEventArgs e)
        {
            if (bMouseDown && e.Button == MouseButtons.Left)
            {
                // A move of under 2 pixels on both axes still counts as a click, not a drag.
                if (Math.Abs(e.X - tx) < 2 && Math.Abs(e.Y - ty) < 2) return;
                this._drapToolBtn = (ToolStripButton)sender;
                // DoDragDrop runs until the drop ends; the button object itself is the drag data,
                // which tsTool_DragEnter recognizes by its type.
                this.tsTool.DoDragDrop(this._drapToolBtn, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Accepts two kinds of drag data. A navigation node gets a new button for the list it
        /// stands for, which DragOver then places. Tag nodes that do not resolve or that are
        /// directory tags get no button, and neither do the directory node types. Any other data
        /// must be a ToolStripButton being reordered.
        /// </summary>
        private void tsTool_DragEnter(object sender, DragEventArgs e)
        {
            // GetData by type returns null when the data holds no NavNodeData, which sends
            // ordinary button drags on to the check below.
            NavNodeData n = (NavNodeData)e.Data.GetData(typeof(NavNodeData));
            if (n != null)
            {
                // Cleared first, so a node that gets no button leaves nothing for DragOver to
                // place.
                this._drapToolBtn = null;
                switch (n.mNodeType)
                {
                    case emNavNodeType.FolderRoot:
                    case emNavNodeType.Folder:
                        e.Effect = e.AllowedEffect;
                        this._drapToolBtn = this.BuildToolBtn(new ThingListParam(emThingListType.Folder, n.mFactor));
                        break;
                    case emNavNodeType.Lately:
                        e.Effect = e.AllowedEffect;
                        this._drapToolBtn = this.BuildToolBtn(new ThingListParam(emThingListType.Lately, string.Empty));
                        break;
                    case emNavNodeType.Often:
                        e.Effect = e.AllowedEffect;
                        this._drapToolBtn = this.BuildToolBtn(new ThingListParam(emThingListType.Often, string.Empty));
                        break;
                    case emNavNodeType.Tag:
                        Entity.Tag t = TagSys.GetFromCacheById(n.mFactor);
                        if (t == null || t.TagType == emTagType.Dir) return;
                        e.Effect = e.AllowedEffect;
                        this._drapToolBtn = this.BuildToolBtn(new ThingListParam(emThingListType.Tag, n.mFactor));
                        break;
                    case emNavNodeType.OftenSearch:
                        e.Effect = e.AllowedEffect;
                        this._drapToolBtn = this.BuildToolBtn(new ThingListParam(emThingListType.OftenSearch, n.mFactor));
                        break;
                    case emNavNodeType.OftenSchedule:
                        e.Effect = e.AllowedEffect;
                        this._drapToolBtn = this.BuildToolBtn(new ThingListParam(emThingListType.Schedule, n.mFactor));
                        break;
                    case emNavNodeType.OftenScheduleDir:
                    case emNavNodeType.OftenSearchDir:
                    case emNavNodeType.TagDir:
                        //不响应任何事件，应该可以不用写此句。
                        break;
                }
                return;
            }

            if (e.Data.GetData(typeof(ToolStripButton)) == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            e.Effect = e.AllowedEffect;

        }

        private void tsTool_DragOver(object sender, DragEventArgs e)
        {
            // Skips while nothing is being dragged or the pointer has moved less than 10 pixels
            // sideways since the last move.
            if (this._drapToolBtn == null || Math.Abs(this._overX - e.X) < 10) return;
            // e.X and e.Y are screen coordinates, so they are turned into toolbar client
            // coordinates before the hit test.
            ToolStripButton btn = (ToolStripButton)this.tsTool.GetItemAt(this.tsTool.PointToClient(new Point(e.X, e.Y)));
            if (btn == null || btn == this._drapToolBtn) return;     //若目标位置已经存在按钮，则退出执行   
            int i = this.tsTool.Items.IndexOf(btn);
            this.tsTool.Items.Insert(i > 0 ? i : 1, this._drapToolBtn);
            this._drapToolBtn.Select();
            this._overX = e.X;
        }

        private void tsTool_DragDrop(object sender, DragEventArgs e)
        {
            // KeyState carries mouse-button and modifier-key bits; a drop that still reports any
            // of them is ignored and the order is not saved.
            if (e.KeyState > 0) return;
            this.SaveToolBtnConfig();
        }

        /// <summary>
        /// Dragging a button off the toolbar removes it and saves the new order. A node button
        /// built in DragEnter is discarded the same way when the drag leaves again.
        /// </summary>
        private void tsTool_DragLeave(object sender, EventArgs e)
        {
            if (this._drapToolBtn == null) return;
            this.tsTool.Items.Remove(this._drapToolBtn);
            this.SaveToolBtnConfig();
        }

        /// <summary>
        /// Saves the toolbar order from index 1 onwards, built from each button's Tag, and replaces
        /// the whole list in ConfigCenter.
        /// </summary>
        private void SaveToolBtnConfig()
        {
            List<ThingListParam> c = new List<ThingListParam>();
            for (int i = 1; i < this.tsTool.Items.Count; i++)
            {
                c.Add((ThingListParam)this.tsTool.Items[i].Tag);
            }
            ConfigCenter.ToolBtnsConfig = c;
        }

        private void tsTool_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            ToolStripItem item = tsTool.GetItemAt(e.Location);
            if (item == null) return;
            if (item.Name == "tsbtnTodo") return;
            cmsTagTool.Tag = item;
            cmsTagTool.Show(tsTool, e.Location);
        }

        private void tsmiTagToolBtnRemove_Click(object sender, EventArgs e)
        {
            if (cmsTagTool.Tag == null) return;
            this.tsTool.Items.Remove((ToolStripButton)cmsTagTool.Tag);
            this.SaveToolBtnConfig();
        }

        /// <summary>
        /// Unregisters both hotkey callbacks, then registers them again from the current settings.
        /// </summary>
        public void ReRegHotkey()
        {
            this.UnRegHotkey();
            this.RegHotkey();
        }

        /// <summary>
        /// Each hotkey string is split on '+': the last part is parsed as a Keys name, and the
        /// parts before it are combined as modifiers. For example, a three-part value gives two
        /// modifier parts and one key. An exception at any step is swallowed and skips the
        /// remaining registrations and the menu text update.
        /// </summary>
        private void RegHotkey()
        {
            try {
                if (!string.IsNullOrWhiteSpace(ConfigCenter.HotKeyAddEvent))
                {
                    string[] hotkey = ConfigCenter.HotKeyAddEvent.Split('+');
                    Selvetix.dorviRo.WinPc.WinUI.Comm.Hotkey.Regist(this.Handle, this.GetHotkeyMod(hotkey), this.GetHotkeyKeys(hotkey[hotkey.Length - 1]), OpenAdd);
                }

                if (!string.IsNullOrWhiteSpace(ConfigCenter.HotKeyOpenMainFrm))
                {
                    string[] hotkey = ConfigCenter.HotKeyOpenMainFrm.Split('+');
                    Selvetix.dorviRo.WinPc.WinUI.Comm.Hotkey.Regist(this.Handle, this.GetHotkeyMod(hotkey), this.GetHotkeyKeys(hotkey[hotkey.Length - 1]), DisMain);
                }
                // The tray menu items show the configured key combination after their label, or
                // just the label when none is set.
                tsmiAddEvent.Text = "添加事务      " + (string.IsNullOrWhiteSpace(ConfigCenter.HotKeyAddEvent) ? "" : ConfigCenter.HotKeyAddEvent);
                tsmiDisMainFrm.Text = "打开主窗口    " + (string.IsNullOrWhiteSpace(ConfigCenter.HotKeyOpenMainFrm) ? "" : ConfigCenter.HotKeyOpenMainFrm);
            }
            catch{  }
        }


        /// <summary>
        /// Enum.Parse throws for a name that is not a Keys member; the catch in RegHotkey handles
        /// it.
        /// </summary>
        private Keys GetHotkeyKeys(string s)
        {
            return (Keys)Enum.Parse(typeof(Keys), s.Trim());
        }

        /// <summary>
        /// Every part except the last is a modifier, and the parts are OR-ed together, so a
        /// one-part string gives MOD_NONE.
        /// </summary>
        private Hotkey.HotkeyModifiers GetHotkeyMod(string[] s)
        {
            Selvetix.dorviRo.WinPc.WinUI.Comm.Hotkey.HotkeyModifiers mod = Selvetix.dorviRo.WinPc.WinUI.Comm.Hotkey.HotkeyModifiers.MOD_NONE;
            for (int i = 0; i < s.Length - 1; i++)
            {
                mod |= Selvetix.dorviRo.WinPc.WinUI.Comm.Hotkey.GetHotkeyMod(s[i]);
            }
            return mod;
        }

        private void UnRegHotkey()
        {
            Selvetix.dorviRo.WinPc.WinUI.Comm.Hotkey.UnRegist(this.Handle, OpenAdd);
            Selvetix.dorviRo.WinPc.WinUI.Comm.Hotkey.UnRegist(this.Handle, DisMain);
        }

        /// <summary>
        /// Default processing runs first, then every message is passed to Hotkey.ProcessHotKey, so
        /// registered hotkey messages can reach OpenAdd or DisMain.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);
            Selvetix.dorviRo.WinPc.WinUI.Comm.Hotkey.ProcessHotKey(m);
        }

        private void DisMain()
        {
            new ConfigCenter().DisMainWin();
        }

        private void nfiMain_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click on the tray icon shows the window; a right click is left to the
            // tray context menu.
            if (e.Button != MouseButtons.Left) return;
            new ConfigCenter().DisMainWin();
        }

        private void ShowMainToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ConfigCenter().DisMainWin();
        }

        private void tsbtnExit_Click(object sender, EventArgs e)
        {
            this.Exit();
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            new FrmAbout().ShowDialog();
        }

        private void tsbtnHelp_ButtonClick(object sender, EventArgs e)
        {
            this.ShowHelp();
        }

        private void ShowHelp()
        {
            Process.Start(ConfigCenter.HelpUrl);
        }

        private void tsmiMyAccount_Click(object sender, EventArgs e)
        {
            new MyAccount().ShowDialog(this);
        }

        private void lblAccount_Click(object sender, EventArgs e)
        {
            new MyAccount().ShowDialog(this);
        }

        private void tsmiSupport_Click(object sender, EventArgs e)
        {
            Process.Start(ConfigCenter.AskUrl);
        }

        /// <summary>
        /// Public entry for a user-started sync, also used by HandleNullDb and the last-sync menu
        /// item. Clearing isAutoSync makes a verification failure prompt for re-login.
        /// </summary>
        public void btnSync_Click(object sender, EventArgs e)
        {
            isAutoSync = false;
            BeginUserVerifyAndSync();
        }

        /// <summary>
        /// Both Tick handlers stop their own timer first. The start-up timer verifies the user
        /// before syncing, while the data-change timer syncs directly.
        /// </summary>
        private void InitAutoSync()
        {
            tmStartOneSync.Interval = 3000;
            tmStartOneSync.Tag = "start";
            tmStartOneSync.Tick += new EventHandler(OnSyncEvent);
            tmDataChangeSync.Tag= "dataChange";
            this.tmDataChangeSync.Tick += new EventHandler(OnAutoSyncTimedEvent);
        }

        
        /// <summary>
        /// Stops both timers, restarts only the start-up timer when a database exists, and sets the
        /// 2000 ms debounce. The data-change timer itself starts only through SyncAfterDataChange.
        /// </summary>
        internal void SetAndStarAutoSync()
        {
            tmDataChangeSync.Stop();
            tmStartOneSync.Stop();
            if (!new ConfigCenter().IsNullDb())
            {
                tmStartOneSync.Start();
            }
            tmDataChangeSync.Interval = 2000;
        }

        private void OnSyncEvent(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Timer)sender).Stop();
            isAutoSync = true;
            BeginUserVerifyAndSync();
        }

        private void OnAutoSyncTimedEvent(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Timer)sender).Stop();
            isAutoSync = true;
            BeginSyncData();
        }

        /// <summary>
        /// Debounces data changes: the first change starts the 2-second timer, and later changes
        /// before it fires are ignored. Example: edits at 0 s, 0.5 s and 1.5 s give one sync at
        /// about 2 s.
        /// </summary>
        private void SyncAfterDataChange()
        {
            if (mDataChangeSyncEnable) { return; }
            mDataChangeSyncEnable = true;
            this.tmDataChangeSync.Start();
        }


        /// <summary>
        /// Syncs data without verifying the user again. It clears any pending data-change sync,
        /// then refuses to start while another sync runs or the verify worker is busy.
        /// </summary>
        public void BeginSyncData()
        {
            tmDataChangeSync.Stop();
            mDataChangeSyncEnable = false;
            if (this.inSync) return;
            if(bwUserVerify!=null && bwUserVerify.IsBusy) return;
            this.inSync = true;
            btnSync.Image = Resources.loading;
            lblMsg.Visible = true;
            lblMsg.Text = "同步数据...";
            // A return of 0 or 1 keeps inSync set until syncSys_AyncDataCompleted reports. Any
            // other value ends the sync here with an error message.
            int i=SyncDataSys.GetInstance().BeginSyncData(UserVerify.UserEmail, UserVerify.Pw);
            switch (i)
            { 
                case 0:
                case 1:
                    this.inSync = true;
                    break;
                default:
                    this.inSync = false;
                    this.DisErrorMsg("同步失败，读取数据失败!");
                    break;
            }
        }

        #region 用户验证及同步数据

        /// <summary>
        /// Verifies the account on a background thread before syncing. inSync is set before the
        /// worker starts, so triggers that arrive meanwhile return early. The loading image stays
        /// until a completion or error path replaces it.
        /// </summary>
        private void BeginUserVerifyAndSync()
        {
            tmDataChangeSync.Stop();
            mDataChangeSyncEnable = false;
            if (this.inSync) return;
            this.inSync = true;
            btnSync.Image = Resources.loading;
            if (bwUserVerify == null)
            {
                bwUserVerify = new BackgroundWorker();
                bwUserVerify.DoWork += new DoWorkEventHandler(bwUserVerify_DoWork);
                bwUserVerify.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwUserVerify_RunWorkerCompleted);
            }
            // A busy worker means verification is already running, so no second run starts.
            if (bwUserVerify.IsBusy) return;
            lblMsg.Visible = true;
            lblMsg.Text = "同步数据...";
            bwUserVerify.RunWorkerAsync();
        }

        /// <summary>
        /// Stops both timers and both sync services, hides the message and clears inSync so a new
        /// sync can start.
        /// </summary>
        public void CancelSync()
        {
            tmDataChangeSync.Stop();
            tmStartOneSync.Stop();
            SyncDataSys.GetInstance().CancelSync();
            AnnexSync.GetInstance().CancelSync();
            this.SetLblMsgHide();
            this.inSync = false;
        }

        private void bwUserVerify_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread; only the verification call happens here, and its integer
            // result goes back through e.Result.
            e.Result = SyncDataSys.UserSyncVerifyWeb(UserVerify.UserEmail);
        }

        private void bwUserVerify_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after verification ends. Clearing inSync first means every
            // early return leaves syncing free to start again.
            this.inSync = false;
            if (e.Cancelled)
            {
                this.DisErrorMsg("同步被取消");
                return;
            }
            if (e.Error != null)
            {
                this.DisErrorMsg("同步验证错误");
                return;
            }
            bool verified = false;
            // Result -5 or -1 is a verification failure. Result 1 or 2 is success and also reloads
            // the account end date. Result -2 shows a network message, and any other value is a
            // general verification error.
            switch (int.Parse(e.Result.ToString()))
            {
                case -5:
                case -1:
                    // A timer-started sync only reports the failure in the status label; a
                    // user-started one hides the label and asks the user to log in again.
                    if (isAutoSync)
                    {
                        this.DisErrorMsg("同步身份验证失败！请使用注册Email登录后同步");
                    }
                    else
                    {
                        this.SetLblMsgHide();
                        this.VerifyErrorReLogin();
                    }
                    break;
                case 1:
                case 2:
                    new UserVerify().ReLoadEndDate();
                    verified = true;
                    break;
                case -2:
                    this.DisErrorMsg("网络错误，请检查网络连接或稍候再试");
                    break;
                default:
                    // An unrecognized result is hidden silently for timer syncs and shown for user
                    // syncs.
                    if (isAutoSync) this.SetLblMsgHide();
                    else this.DisErrorMsg("同步身份验证错误");
                    break;
            }
            if (!verified) return;
            lblMsg.Visible = true;
            int i = SyncDataSys.GetInstance().BeginSyncData(UserVerify.UserEmail, UserVerify.Pw);
            switch (i)
            {
                case 0:
                case 1:
                    this.inSync = true;
                    break;
                default:
                    this.inSync = false;
                    this.DisErrorMsg("同步失败，读取数据失败!");
                    break;
            }
        }

        /// <summary>
        /// Accepting the prompt ends the app and starts a new instance with the "verifyerr"
        /// argument.
        /// </summary>
        private void VerifyErrorReLogin()
        {
            if (MessageBoxMy.MsgBoxMy(this, "同步身份验证失败！需使用注册Email,密码联网验证登录软件后同步", "验证错误", "重新登录", "取消", MessageBoxMy.emMsgIcon.Error) == DialogResult.OK)
            {
                Application.Exit();
                Process.Start(Application.ExecutablePath, "verifyerr");
            }
        }

        private void SyncDataSys_SyncGetServerDataCompleted(SyncDataHandleArgs arg)
        {
            // A server download stage has finished; this only makes the status label visible.
            lblMsg.Visible = true;
        }

        /// <summary>
        /// Handles each progress report of the data sync. A successful final report refreshes the
        /// last-sync time, rebuilds the toolbar when ReturnCode is not zero, and starts the annex
        /// sync. A successful partial report shows a wait message. A failure clears inSync and
        /// shows a message chosen by ReturnCode.
        /// </summary>
        void syncSys_AyncDataCompleted(SyncDataHandleArgs arg)
        {
            string sMsg = "";
            lblMsg.Visible = true;
            if (arg.Success)
            {
                if (arg.IsEnd)
                {
                    sMsg = UserVerify.UserEmail + " 数据同步完成";
                    if (arg.ReturnCode != 0)
                    {
                        //判定本次同步有新数据下载到本地，需根据新数据重新绘制“默认”工具条
                        this.InitToolBtn();
                    }
                    tsmiLastSync.Text = (new Tool()).GetLastSyncTime();

                    // inSync stays set across this hand-off, so no other sync can start between
                    // the data and annex stages.
                    this.BeginSyncAnnex();
                }
                else
                {
                    lblMsg.Text = "同步数据较多，请稍候...";
                }
            }
            else
            {
                this.inSync = false;
                switch (arg.ReturnCode)
                {
                    // -101 is shown as a cancelled sync and -5 also brings up the re-login prompt;
                    // other codes show the service's own message after the email.
                    case -101:
                        sMsg = "同步被取消";
                        break;
                    case -5:
                        sMsg = "同步中用户验证错误，请重新登录此账户";
                        this.VerifyErrorReLogin();
                        break;
                    default:
                        sMsg = UserVerify.UserEmail + "同步失败！" + arg.Message;
                        break;
                }
                this.DisErrorMsg(sMsg);
            }
        }

        /// <summary>
        /// If AnnexSync reports that it did not start, the chain ends here with the completion
        /// message; otherwise AnnexSync_SyncAnnexCompleted ends it.
        /// </summary>
        private void BeginSyncAnnex()
        {
            this.inSync = true;
            lblMsg.Text = "同步附件...";
            if (!AnnexSync.GetInstance().BeginSyncAnnex())
            {
                this.inSync = false;
                this.SetLblMsgHide("同步完成");
            }
        }

        void AnnexSync_SyncAnnexCompleted(SyncDataHandleArgs arg)
        {
            // Ends the sync chain whatever arg holds.
            this.inSync = false;
            this.SetLblMsgHide("同步完成");
        }

        /// <summary>
        /// Restores the idle sync image and hides the label at once.
        /// </summary>
        private void SetLblMsgHide()
        {
            btnSync.Image = Resources.loadNo;
            this.HideMsg();
        }

        /// <summary>
        /// Shows msg, restores the idle sync image, then hides the label after 2 seconds.
        /// </summary>
        private void SetLblMsgHide(string msg)
        {
            lblMsg.Text = msg;
            btnSync.Image = Resources.loadNo;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why HideMsg
            // switches to the UI thread; AutoReset false makes it fire once.
            var timer = new System.Timers.Timer(2000);
            timer.AutoReset = false;
            timer.Elapsed += new ElapsedEventHandler(OnMsgTimedEvent);
            timer.Start();
        }

        /// <summary>
        /// The message stays until another call replaces or hides it.
        /// </summary>
        private void DisErrorMsg(string msg)
        {
            lblMsg.Visible = true;
            lblMsg.Text = msg;
            btnSync.Image = Resources.loadNo;
        }

        public void DisMsgNoAutoDisappear(string msg)
        {
            lblMsg.Visible = true;
            lblMsg.Text = msg;
        }

        /// <summary>
        /// Like DisMsgNoAutoDisappear, but the label is hidden after 6 seconds.
        /// </summary>
        public void DisMsg(string msg)
        {
            lblMsg.Visible = true;
            lblMsg.Text = msg;
            var timer = new System.Timers.Timer(6000);
            timer.AutoReset = false;
            timer.Elapsed += new ElapsedEventHandler(OnMsgTimedEvent);
            timer.Start();
        }

        private void OnMsgTimedEvent(object source, ElapsedEventArgs e)
        {
            // Any exception while hiding from the timer thread is swallowed, so a late tick cannot
            // break the timer callback.
            try
            {
                HideMsg();
            }
            catch
            {
            }
        }

        private delegate void SetMsgHide();
        /// <summary>
        /// Can be called from any thread. Off the UI thread it calls itself through Invoke and
        /// waits, so the label is always changed on the UI thread.
        /// </summary>
        private void HideMsg()
        {
            if (this.InvokeRequired)
            {
                SetMsgHide method = new SetMsgHide(this.HideMsg);
                this.Invoke(method);
                return;
            }

            lblMsg.Visible = false;
        }
        #endregion

        /// <summary>
        /// KeyPreview is set, so these shortcuts reach the form before the focused control. Esc
        /// hides the window when the inner form allows it and otherwise closes that form's popup;
        /// F10 starts a user sync like the sync button.
        /// </summary>
        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    if (ConfigCenter.InnerForm.CanCloseByEsc) this.HideThis();
                    else ConfigCenter.InnerForm.ClosePopup();
                    break;
                case Keys.O:
                    if (e.Control) { this.btnSet_Click(null, EventArgs.Empty); }
                    break;
                case Keys.Q:
                    if (e.Control) { this.Exit(); }
                    break;
                case Keys.T:

                    if (e.Control) { this.TagTreeFocus(); }
                    break;
                case Keys.I:

                    if (e.Control) { this.AddTextFocus(); }
                    break;

                case Keys.F1:
                    this.ShowHelp();
                    break;
                case Keys.F10:
                    isAutoSync = false;
                    BeginUserVerifyAndSync();
                    break;
                case Keys.N:
                    if (e.Control) { OpenAdd(); }
                    break;
                case Keys.Y:
                    if (e.Control) { this.btnRecy_Click(null, EventArgs.Empty); }
                    break;
                case Keys.K:
                    if (e.Control) { this.btnLock_Click(null, EventArgs.Empty); }
                    break;
                // Ctrl+F opens the search window, while Shift+F focuses the title search box.
                case Keys.F:
                    if (e.Control) { this.OpenSearch(); }
                    else if (e.Shift) { this.txtSearch.Focus(); }
                    break;
                case Keys.L:
                    if (e.Control) { this.btnTag_Click(null, EventArgs.Empty); }
                    break;
                case Keys.R:
                    if (e.Control) { this.btnThingEditEnable_Click(null, EventArgs.Empty); }
                    break;
                case Keys.M:
                    if (e.Control) { this.btnCalendar_Click(null, EventArgs.Empty); }
                    break;



            }
        }
        /// <summary>
        /// Only FrmThingsMain has an input box to focus; other inner forms ignore the call.
        /// </summary>
        public void AddTextFocus()
        {
            if (ConfigCenter.InnerForm.GetType() == typeof(FrmThingsMain))
            {
                ((FrmThingsMain)ConfigCenter.InnerForm).SetInputTextFocus();
            }
        }

        public void TagTreeFocus()
        {
            Type frmType = ConfigCenter.InnerForm.GetType();
            if (frmType == typeof(FrmThingsMain))
            {
                ((FrmThingsMain)ConfigCenter.InnerForm).SetTagTreeFocus();
            }
            else if (frmType == typeof(FrmReview))
            {
                ((FrmReview)ConfigCenter.InnerForm).SetTagTreeFocus();
            }
        }


        /// <summary>
        /// Hides the window without closing it and closes any popup of the thing list.
        /// </summary>
        private void HideThis()
        {
            this.Hide();
            if (ConfigCenter.InnerForm != null && ConfigCenter.InnerForm.GetType() == typeof(FrmThingsMain))
                ((FrmThingsMain)ConfigCenter.InnerForm).ClosePopup();
        }


        /// <summary>
        /// Rebuilds the account entries in the settings menu. Old entries, marked with the
        /// "userAcc" tag, are collected first and removed afterwards, because the items collection
        /// cannot change while it is enumerated. Each account is inserted at index 6, so later
        /// accounts go above earlier ones: A then B shows B above A. The current account, matched
        /// ignoring case, gets the check image.
        /// </summary>
        internal void SetUserAccountMenu()
        {
            List<ToolStripItem> removeItems = new List<ToolStripItem>();
            foreach (ToolStripItem item in cmsSet.Items)
            {
                if (item.Tag != null && item.Tag.ToString() == "userAcc")
                {
                    removeItems.Add(item);
                }
            }
            foreach (ToolStripItem item in removeItems)
            {
                cmsSet.Items.Remove(item);
            }

            foreach (string acc in ConfigCenter.UserAccounts)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(acc);
                item.Tag = "userAcc";
                item.Click += new EventHandler(UserAccount_Click);
                if (acc.ToLower() == UserVerify.UserEmail.ToLower())
                {
                    item.Image = Resources.dui;
                }
                cmsSet.Items.Insert(6, item);
            }
        }

        private void UserAccount_Click(object sender, EventArgs e)
        {
            // Switching accounts is refused while SyncDataSys is busy; otherwise the clicked
            // item's text is the account passed to ConfigCenter.
            if (SyncDataSys.GetInstance().IsBusy)
            {
                Tool.DisFrmMsg("正在同步本机数据，同步完成后方可切换用户", this);
                return;
            }
            string acc = ((ToolStripMenuItem)sender).Text;
            new ConfigCenter().ChangeUserAccount(acc);
        }
        private void tsmiLogout_Click(object sender, EventArgs e)
        {
            // On confirm, the app ends and restarts with the "cancel" argument.
            if (MessageBoxMy.MsgBoxMy(this, "确定注销当前用户,重新登录？", "提示", MessageBoxMy.emMsgIcon.Question) == DialogResult.OK)
            {
                Application.Exit();
                Process.Start(Application.ExecutablePath, "cancel");
            }
        }

        private void tsmiAccountAdmin_Click(object sender, EventArgs e)
        {
            new AccountAdmin().ShowDialog(this);
        }



        private void btnClose_MouseHover(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackColor = Color.Crimson;
        }

        private void btnClose_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackColor = Color.Transparent;
        }

        /// <summary>
        /// Clears the lock flag and closes, so FrmMain_FormClosing hides or exits as for any user
        /// close.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            new ConfigCenter().IsLock = false;
            this.Close();
        }

        private void btnMax_Click(object sender, EventArgs e)
        {
            MaxWindow();
        }

        private void btnMin_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        public void MaxWindow()
        {
            if (this.WindowState == FormWindowState.Maximized)
            { this.WindowState = FormWindowState.Normal; }
            else
            { this.WindowState = FormWindowState.Maximized; }
        }

        private void panTitle_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            MaxWindow();
        }

        private void SaveSize()
        {
            // Skipped while minimized, so the off-screen position and size of a minimized window
            // are never stored.
            if (this.WindowState != FormWindowState.Minimized)
                new ConfigCenter().SaveMainFrmCinfig(this.Size, this.Location, this.WindowState == FormWindowState.Maximized);
        }

        private void btnCalendar_Click(object sender, EventArgs e)
        {
            if(	ConfigCenter.InnerForm.GetType() == typeof(FrmThingsMain))
            {
                ((FrmThingsMain)ConfigCenter.InnerForm).toggleMonthView();
            }
        }

        private void btnThingEditEnable_Click(object sender, EventArgs e)
        {
            if(	ConfigCenter.InnerForm.GetType() == typeof(FrmThingsMain))
            {
                ((FrmThingsMain)ConfigCenter.InnerForm).toggleThingEditView();
            }
        }

        /// <summary>
        /// Toggles the thing list's tag panel and sets the arrow image from its new state; other
        /// inner forms ignore the click.
        /// </summary>
        private void btnTag_Click(object sender, EventArgs e)
        {
            if (ConfigCenter.InnerForm.GetType() == typeof(FrmThingsMain))
            {
                FrmThingsMain frm = (FrmThingsMain)ConfigCenter.InnerForm;
                if (frm == null) return;
                frm.toggleTagView();
                btnTag.BackgroundImage = frm.IsTagFromOpen ? Resources.right : Resources.left;
            }
        }

        private void btnThingList_Click(object sender, EventArgs e)
        {
            txtSearch.txtMain.Text = "";
            SetFrm("Selvetix.dorviRo.WinPc.WinUI.ThingList.FrmThingsMain");
            btnTag.BackgroundImage = Resources.left;
        }

        private void btnReview_Click(object sender, EventArgs e)
        {
            txtSearch.txtMain.Text = "";
            SetFrm("Selvetix.dorviRo.WinPc.WinUI.ThingList.FrmReview");
        }

        private void btnAddThing_Click(object sender, EventArgs e)
        {
            OpenAdd();
        }

        private void btnRecy_Click(object sender, EventArgs e)
        {
            (new FrmRecycle()).ShowDialog();
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            cmsSet.Show(this.btnSet, -100, 32);
        }

        private void btnBotSet_Click(object sender, EventArgs e)
        {
            cmsSet.Show(this.btnBotSet, 0, -100);
        }

        /// <summary>
        /// Hides all desk windows, sets the lock flag, then closes through the usual close path,
        /// which hides the window unless IsExit is set.
        /// </summary>
        private void btnLock_Click(object sender, EventArgs e)
        {
            ConfigCenter c = new ConfigCenter();
            c.DisAllDeskWin(true);
            c.IsLock = true;
            this.Close();
        }

        /// <summary>
        /// Shows the tag, edit and calendar buttons for the thing list and for any other inner form
        /// except FrmReview, which hides all three.
        /// </summary>
        public void setBottomBtnVisible()
        {
            bool twoBtn = true;
            bool oneBtn = true;
            Type t = ConfigCenter.InnerForm.GetType();
			if(t==typeof(FrmThingsMain))
            {
            }
            else if(t==typeof(FrmReview))
            {
                twoBtn=oneBtn=false;
            }
            btnTag.Visible = btnThingEditEnable.Visible = twoBtn;
            btnCalendar.Visible = oneBtn;
        
        }


        /// <summary>
        /// Applies and stores the chosen skin color; SetFrmDis reads ConfigCenter.SkinColor back on
        /// the next start.
        /// </summary>
        private void _cmsSkin_ColorSelected(object sender, EventArgs e)
        {
            ConfigCenter.SkinColor = _cmsSkin.CurrColor;
            panTop.BackColor = _cmsSkin.CurrColor;
        }

        private void tsmiAddEvent_Click(object sender, EventArgs e)
        {
            new FrmAdd(emThingDoType.AddChild, string.Empty, ConfigCenter.DefaultFolderId, string.Empty, string.Empty).Show();
        }

        /// <summary>
        /// Saves the inner form's focus when the window loses activation. When that comes from
        /// minimizing, the inner form's close handling also runs, and that cast expects
        /// FrmThingsMain as the inner form.
        /// </summary>
        private void FrmMain_Deactivate(object sender, EventArgs e)
        {
            if (ConfigCenter.InnerForm == null) return;
            ConfigCenter.InnerForm.SaveFocus();
            if (this.WindowState == FormWindowState.Minimized) ((FrmThingsMain)ConfigCenter.InnerForm).doOnMainClose();
        }

        private void FrmMain_Activated(object sender, EventArgs e)
        {
            if (ConfigCenter.InnerForm == null) return;
            // Puts focus back where SaveFocus left it.
            ConfigCenter.InnerForm.RestoreFocus();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the tray icon, the context menus and the
            // tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. panTop holds the title bar plus a strip with the toolbar and the
        /// search box, panelBottom holds the action buttons and the status label, and panMain fills
        /// the rest for the inner form. tsbtnTodo is the only item added to tsTool here, which
        /// makes it the fixed index 0 that the toolbar code skips.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ToolStripSeparator toolStripSeparator1;
            ToolStripMenuItem tsmiCloseApp, tsmiQuit, toolStripMenuItem6;
            ToolStripSeparator toolStripSeparator6;
            ToolStripMenuItem toolStripMenuItem7, toolStripMenuItem9, toolStripMenuItem11, toolStripMenuItem12, toolStripMenuItem13;
            ToolStripSeparator toolStripSeparator3;
            ToolStripMenuItem tsmiLogout, tsmiAccountAdmin, tsmiAbout, tsmiSupport, tsmiCheckNewVer, tsmiHelp_c, tsmiAccount_n, tsmiOption, toolStripMenuItem1, toolStripMenuItem8, toolStripMenuItem10;
            Button btnLock, btnSearch, btnRecy, btnAddThing;
            PanelMoveFrm panLogo;
            LabalMoveFrm lblTitle;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.picLogo = new PicMoveFrm();
            this.tsTool = new ToolStripEx();
            this.tsbtnTodo = new ToolStripButton();
            this.panel1 = new Panel();
            this.txtSearch = new BtnTextbox();
            this.cmsSet = new ContextMenuStrip(this.components);
            this.tsmiSkin = new ToolStripMenuItem();
            this.tsmiLastSync = new ToolStripMenuItem();
            this.tsmiDisMainFrm = new ToolStripMenuItem();
            this.tsmiAddEvent = new ToolStripMenuItem();
            this.nfiMain = new NotifyIcon(this.components);
            this.cmsNfi = new ContextMenuStrip(this.components);
            this.cmsTagTool = new ContextMenuStrip(this.components);
            this.tsmiTagToolBtnRemove = new ToolStripMenuItem();
            this.panMain = new Panel();
            this.toolTip1 = new ToolTip(this.components);
            this.btnBotSet = new Button();
            this.btnSync = new Button();
            this.btnReview = new Button();
            this.btnCalendar = new Button();
            this.btnTag = new Button();
            this.btnThingList = new Button();
            this.btnThingEditEnable = new Button();
            this.btnSet = new Button();
            this.panelBottom = new PanelMoveFrm();
            this.lblMsg = new Label();
            this.panTop = new PanelMoveFrm();
            this.panTitle = new PanelMoveFrm();
            this.lblNotic = new Label();
            this.lblAccount = new Label();
            toolStripSeparator1 = new ToolStripSeparator();
            tsmiCloseApp = new ToolStripMenuItem();
            tsmiQuit = new ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator2 = new ToolStripSeparator();
            toolStripMenuItem6 = new ToolStripMenuItem();
            toolStripSeparator6 = new ToolStripSeparator();
            toolStripMenuItem7 = new ToolStripMenuItem();
            toolStripMenuItem9 = new ToolStripMenuItem();
            toolStripMenuItem11 = new ToolStripMenuItem();
            toolStripMenuItem12 = new ToolStripMenuItem();
            toolStripMenuItem13 = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            tsmiLogout = new ToolStripMenuItem();
            tsmiAccountAdmin = new ToolStripMenuItem();
            tsmiAbout = new ToolStripMenuItem();
            tsmiSupport = new ToolStripMenuItem();
            tsmiCheckNewVer = new ToolStripMenuItem();
            tsmiHelp_c = new ToolStripMenuItem();
            tsmiAccount_n = new ToolStripMenuItem();
            tsmiOption = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripMenuItem();
            toolStripMenuItem8 = new ToolStripMenuItem();
            toolStripMenuItem10 = new ToolStripMenuItem();
            btnLock = new Button();
            btnSearch = new Button();
            btnRecy = new Button();
            btnAddThing = new Button();
            panLogo = new PanelMoveFrm();
            lblTitle = new LabalMoveFrm();
            Button btnMin = new Button();
            Button btnMax = new Button();
            PictureBox btnClose = new PictureBox();
            PanelMoveFrm panMenu = new PanelMoveFrm();
            panLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnClose)).BeginInit();
            panMenu.SuspendLayout();
            this.tsTool.SuspendLayout();
            this.panel1.SuspendLayout();
            this.cmsSet.SuspendLayout();
            this.cmsNfi.SuspendLayout();
            this.cmsTagTool.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panTop.SuspendLayout();
            this.panTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(175, 6);
            // 
            // tsmiCloseApp
            // 
            tsmiCloseApp.Name = "关闭程序ToolStripMenuItem";
            tsmiCloseApp.Size = new Size(178, 22);
            tsmiCloseApp.Text = "退出 dorviRo";
            tsmiCloseApp.Click += new EventHandler(this.tsbtnExit_Click);
            // 
            // tsmiQuit
            // 
            tsmiQuit.Name = "tsmiQuit";
            tsmiQuit.ShortcutKeys = Keys.Q | Keys.Control;
            tsmiQuit.Size = new Size(194, 22);
            tsmiQuit.Text = "退出(&Q)";
            tsmiQuit.Click += new EventHandler(this.tsbtnExit_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(240, 6);
            // 
            // toolStripMenuItem6
            // 
            toolStripMenuItem6.Name = "toolStripMenuItem6";
            toolStripMenuItem6.Size = new Size(32, 19);
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new Size(240, 6);
            // 
            // toolStripMenuItem7
            // 
            toolStripMenuItem7.Name = "toolStripMenuItem7";
            toolStripMenuItem7.ShortcutKeys = Keys.Q | Keys.Control;
            toolStripMenuItem7.Size = new Size(243, 22);
            toolStripMenuItem7.Text = "退出(&Q)";
            toolStripMenuItem7.Click += new EventHandler(this.tsbtnExit_Click);
            // 
            // toolStripMenuItem9
            // 
            toolStripMenuItem9.Name = "toolStripMenuItem9";
            toolStripMenuItem9.Size = new Size(32, 19);
            // 
            // toolStripMenuItem11
            // 
            toolStripMenuItem11.Name = "toolStripMenuItem11";
            toolStripMenuItem11.Size = new Size(199, 22);
            toolStripMenuItem11.Text = "技术支持与意见反馈(&T)";
            toolStripMenuItem11.Click += new EventHandler(this.tsmiSupport_Click);
            // 
            // toolStripMenuItem12
            // 
            toolStripMenuItem12.Name = "toolStripMenuItem12";
            toolStripMenuItem12.Size = new Size(199, 22);
            toolStripMenuItem12.Text = "检查更新(&V)";
            toolStripMenuItem12.Click += new EventHandler(this.tsmiCheckNewVer_Click);
            // 
            // toolStripMenuItem13
            // 
            toolStripMenuItem13.Name = "toolStripMenuItem13";
            toolStripMenuItem13.Size = new Size(199, 22);
            toolStripMenuItem13.Text = "关于(&A)";
            toolStripMenuItem13.Click += new EventHandler(this.tsmiAbout_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(191, 6);
            // 
            // tsmiLogout
            // 
            tsmiLogout.Name = "tsmiLogout";
            tsmiLogout.Size = new Size(194, 22);
            tsmiLogout.Text = "注销当前账户重新登录";
            tsmiLogout.Click += new EventHandler(this.tsmiLogout_Click);
            // 
            // tsmiAccountAdmin
            // 
            tsmiAccountAdmin.Name = "tsmiAccountAdmin";
            tsmiAccountAdmin.Size = new Size(194, 22);
            tsmiAccountAdmin.Text = "管理本机账户";
            tsmiAccountAdmin.Click += new EventHandler(this.tsmiAccountAdmin_Click);
            // 
            // tsmiAbout
            // 
            tsmiAbout.Name = "tsmiAbout";
            tsmiAbout.Size = new Size(194, 22);
            tsmiAbout.Text = "关于";
            tsmiAbout.Click += new EventHandler(this.tsmiAbout_Click);
            // 
            // tsmiSupport
            // 
            tsmiSupport.Image = Resources.edit;
            tsmiSupport.ImageScaling = ToolStripItemImageScaling.None;
            tsmiSupport.Name = "tsmiSupport";
            tsmiSupport.Size = new Size(194, 22);
            tsmiSupport.Text = "意见、建议";
            tsmiSupport.Click += new EventHandler(this.tsmiSupport_Click);
            // 
            // tsmiCheckNewVer
            // 
            tsmiCheckNewVer.ImageScaling = ToolStripItemImageScaling.None;
            tsmiCheckNewVer.Name = "tsmiCheckNewVer";
            tsmiCheckNewVer.Size = new Size(194, 22);
            tsmiCheckNewVer.Text = "检查更新";
            tsmiCheckNewVer.Click += new EventHandler(this.tsmiCheckNewVer_Click);
            // 
            // tsmiHelp_c
            // 
            tsmiHelp_c.Image = Resources.help1;
            tsmiHelp_c.ImageScaling = ToolStripItemImageScaling.None;
            tsmiHelp_c.Name = "tsmiHelp_c";
            tsmiHelp_c.ShortcutKeys = Keys.F1;
            tsmiHelp_c.Size = new Size(194, 22);
            tsmiHelp_c.Text = "帮助";
            tsmiHelp_c.Click += new EventHandler(this.tsbtnHelp_ButtonClick);
            // 
            // tsmiAccount_n
            // 
            tsmiAccount_n.Image = Resources.t29;
            tsmiAccount_n.ImageScaling = ToolStripItemImageScaling.None;
            tsmiAccount_n.Name = "tsmiAccount_n";
            tsmiAccount_n.Size = new Size(194, 22);
            tsmiAccount_n.Text = "当前账户";
            tsmiAccount_n.Click += new EventHandler(this.tsmiMyAccount_Click);
            // 
            // tsmiOption
            // 
            tsmiOption.Image = Resources.set;
            tsmiOption.ImageScaling = ToolStripItemImageScaling.None;
            tsmiOption.Name = "tsmiOption";
            tsmiOption.Size = new Size(194, 22);
            tsmiOption.Tag = "";
            tsmiOption.Text = "设置";
            tsmiOption.Click += new EventHandler(this.tsmiOption_Click);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Image = Resources.set;
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.ShortcutKeys = Keys.O | Keys.Control;
            toolStripMenuItem1.Size = new Size(243, 22);
            toolStripMenuItem1.Tag = "";
            toolStripMenuItem1.Text = "设置选项(&O)";
            toolStripMenuItem1.Click += new EventHandler(this.tsmiOption_Click);
            // 
            // toolStripMenuItem8
            // 
            toolStripMenuItem8.Image = Resources.help1;
            toolStripMenuItem8.Name = "toolStripMenuItem8";
            toolStripMenuItem8.ShortcutKeys = Keys.F1;
            toolStripMenuItem8.Size = new Size(199, 22);
            toolStripMenuItem8.Text = "帮助";
            toolStripMenuItem8.Click += new EventHandler(this.tsbtnHelp_ButtonClick);
            // 
            // toolStripMenuItem10
            // 
            toolStripMenuItem10.Image = Resources.t29;
            toolStripMenuItem10.Name = "toolStripMenuItem10";
            toolStripMenuItem10.Size = new Size(199, 22);
            toolStripMenuItem10.Text = "当前账户(&M)";
            toolStripMenuItem10.Click += new EventHandler(this.tsmiMyAccount_Click);
            // 
            // btnLock
            // 
            btnLock.AutoSize = true;
            btnLock.BackColor = Color.Transparent;
            btnLock.BackgroundImageLayout = ImageLayout.Center;
            btnLock.Dock = DockStyle.Right;
            btnLock.FlatAppearance.BorderSize = 0;
            btnLock.FlatStyle = FlatStyle.Flat;
            btnLock.Image = Resources.lock_1;
            btnLock.ImageAlign = ContentAlignment.MiddleLeft;
            btnLock.Location = new Point(481, 0);
            btnLock.Name = "btnLock";
            btnLock.Size = new Size(58, 30);
            btnLock.TabIndex = 24;
            btnLock.TabStop = false;
            btnLock.Text = "锁定";
            btnLock.TextAlign = ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(btnLock, "关闭主窗口，再打开时需输入登陆密码， 快捷键：Ctrl + K");
            btnLock.UseVisualStyleBackColor = false;
            btnLock.Click += new EventHandler(this.btnLock_Click);
            // 
            // btnSearch
            // 
            btnSearch.AutoSize = true;
            btnSearch.BackColor = Color.Transparent;
            btnSearch.BackgroundImageLayout = ImageLayout.Center;
            btnSearch.Dock = DockStyle.Right;
            btnSearch.FlatAppearance.BorderSize = 0;
            btnSearch.FlatStyle = FlatStyle.Flat;
            btnSearch.Image = Resources.search_a;
            btnSearch.ImageAlign = ContentAlignment.MiddleLeft;
            btnSearch.Location = new Point(539, 0);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new Size(58, 30);
            btnSearch.TabIndex = 20;
            btnSearch.TabStop = false;
            btnSearch.Text = "搜索";
            btnSearch.TextAlign = ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(btnSearch, "快捷键：Ctrl + F");
            btnSearch.UseVisualStyleBackColor = false;
            btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // btnRecy
            // 
            btnRecy.AutoSize = true;
            btnRecy.BackColor = Color.Transparent;
            btnRecy.BackgroundImageLayout = ImageLayout.Center;
            btnRecy.Dock = DockStyle.Right;
            btnRecy.FlatAppearance.BorderSize = 0;
            btnRecy.FlatStyle = FlatStyle.Flat;
            btnRecy.Image = Resources.Recycle_Bin_16px;
            btnRecy.ImageAlign = ContentAlignment.MiddleLeft;
            btnRecy.Location = new Point(657, 0);
            btnRecy.Name = "btnRecy";
            btnRecy.Size = new Size(70, 30);
            btnRecy.TabIndex = 19;
            btnRecy.TabStop = false;
            btnRecy.Text = "回收站";
            btnRecy.TextAlign = ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(btnRecy, "快捷键：Ctrl + Y");
            btnRecy.UseVisualStyleBackColor = false;
            btnRecy.Click += new EventHandler(this.btnRecy_Click);
            // 
            // btnAddThing
            // 
            btnAddThing.AutoSize = true;
            btnAddThing.BackColor = Color.Transparent;
            btnAddThing.BackgroundImageLayout = ImageLayout.Center;
            btnAddThing.Dock = DockStyle.Right;
            btnAddThing.FlatAppearance.BorderSize = 0;
            btnAddThing.FlatStyle = FlatStyle.Flat;
            btnAddThing.Image = Resources.add;
            btnAddThing.Location = new Point(843, 0);
            btnAddThing.Name = "btnAddThing";
            btnAddThing.Size = new Size(40, 30);
            btnAddThing.TabIndex = 14;
            btnAddThing.TabStop = false;
            btnAddThing.TextAlign = ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(btnAddThing, "快捷键：Ctrl + N");
            btnAddThing.UseVisualStyleBackColor = false;
            btnAddThing.Click += new EventHandler(this.btnAddThing_Click);
            // 
            // panLogo
            // 
            panLogo.Controls.Add(lblTitle);
            panLogo.Controls.Add(this.picLogo);
            panLogo.Cursor = Cursors.Default;
            panLogo.Dock = DockStyle.Left;
            panLogo.Location = new Point(0, 0);
            panLogo.Name = "panLogo";
            panLogo.Size = new Size(75, 30);
            panLogo.TabIndex = 5;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(41, 8);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(31, 15);
            lblTitle.TabIndex = 1;
            lblTitle.Text = "思事";
            // 
            // picLogo
            // 
            this.picLogo.BackgroundImage = ((Image)(resources.GetObject("picLogo.BackgroundImage")));
            this.picLogo.BackgroundImageLayout = ImageLayout.Zoom;
            this.picLogo.Dock = DockStyle.Left;
            this.picLogo.Location = new Point(0, 0);
            this.picLogo.Margin = new Padding(0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new Size(40, 30);
            this.picLogo.TabIndex = 0;
            this.picLogo.TabStop = false;
            // 
            // btnMin
            // 
            btnMin.BackColor = Color.Transparent;
            btnMin.BackgroundImage = Resources.min1;
            btnMin.BackgroundImageLayout = ImageLayout.Center;
            btnMin.Dock = DockStyle.Right;
            btnMin.FlatAppearance.BorderSize = 0;
            btnMin.FlatStyle = FlatStyle.Flat;
            btnMin.Location = new Point(813, 0);
            btnMin.Name = "btnMin";
            btnMin.Size = new Size(35, 30);
            btnMin.TabIndex = 4;
            btnMin.TabStop = false;
            btnMin.UseVisualStyleBackColor = false;
            btnMin.Click += new EventHandler(this.btnMin_Click);
            // 
            // btnMax
            // 
            btnMax.BackColor = Color.Transparent;
            btnMax.BackgroundImage = Resources.max;
            btnMax.BackgroundImageLayout = ImageLayout.Center;
            btnMax.Dock = DockStyle.Right;
            btnMax.FlatAppearance.BorderSize = 0;
            btnMax.FlatStyle = FlatStyle.Flat;
            btnMax.Location = new Point(848, 0);
            btnMax.Name = "btnMax";
            btnMax.Size = new Size(35, 30);
            btnMax.TabIndex = 3;
            btnMax.TabStop = false;
            btnMax.UseVisualStyleBackColor = false;
            btnMax.Click += new EventHandler(this.btnMax_Click);
            // 
            // btnClose
            // 
            btnClose.BackColor = Color.Transparent;
            btnClose.BackgroundImage = Resources.close_w;
            btnClose.BackgroundImageLayout = ImageLayout.Center;
            btnClose.Dock = DockStyle.Right;
            btnClose.Location = new Point(883, 0);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(40, 30);
            btnClose.TabIndex = 2;
            btnClose.TabStop = false;
            btnClose.Click += new EventHandler(this.btnClose_Click);
            btnClose.MouseLeave += new EventHandler(this.btnClose_MouseLeave);
            btnClose.MouseHover += new EventHandler(this.btnClose_MouseHover);
            // 
            // panMenu
            // 
            panMenu.BackColor = Color.Transparent;
            panMenu.BackgroundImageLayout = ImageLayout.Stretch;
            panMenu.Controls.Add(this.tsTool);
            panMenu.Controls.Add(this.panel1);
            panMenu.Dock = DockStyle.Bottom;
            panMenu.Location = new Point(0, 30);
            panMenu.Margin = new Padding(0);
            panMenu.Name = "panMenu";
            panMenu.Size = new Size(923, 35);
            panMenu.TabIndex = 1;
            panMenu.MouseDoubleClick += new MouseEventHandler(this.panTitle_MouseDoubleClick);
            // 
            // tsTool
            // 
            this.tsTool.AllowDrop = true;
            this.tsTool.AllowMerge = false;
            this.tsTool.BackColor = Color.Transparent;
            this.tsTool.ClickThrough = true;
            this.tsTool.Dock = DockStyle.Fill;
            this.tsTool.Font = new Font("Microsoft YaHei UI", 9F);
            this.tsTool.GripStyle = ToolStripGripStyle.Hidden;
            this.tsTool.ImageScalingSize = new Size(20, 20);
            this.tsTool.Items.AddRange(new ToolStripItem[] { this.tsbtnTodo });
            this.tsTool.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsTool.Location = new Point(0, 0);
            this.tsTool.Name = "tsTool";
            this.tsTool.Padding = new Padding(5, 0, 1, 0);
            this.tsTool.Size = new Size(694, 35);
            this.tsTool.TabIndex = 0;
            this.tsTool.Text = "toolStrip1";
            this.tsTool.DragDrop += new DragEventHandler(this.tsTool_DragDrop);
            this.tsTool.DragEnter += new DragEventHandler(this.tsTool_DragEnter);
            this.tsTool.DragOver += new DragEventHandler(this.tsTool_DragOver);
            this.tsTool.DragLeave += new EventHandler(this.tsTool_DragLeave);
            this.tsTool.MouseClick += new MouseEventHandler(this.tsTool_MouseClick);
            // 
            // tsbtnTodo
            // 
            this.tsbtnTodo.ForeColor = Color.White;
            this.tsbtnTodo.Image = Resources.mark;
            this.tsbtnTodo.ImageAlign = ContentAlignment.MiddleLeft;
            this.tsbtnTodo.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbtnTodo.ImageTransparentColor = Color.Magenta;
            this.tsbtnTodo.Name = "tsbtnTodo";
            this.tsbtnTodo.Size = new Size(86, 32);
            this.tsbtnTodo.Text = "超期待办 0";
            this.tsbtnTodo.ToolTipText = "所有超期的待办事情";
            this.tsbtnTodo.Click += new EventHandler(this.tsbtnTodo_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Transparent;
            this.panel1.Controls.Add(this.txtSearch);
            this.panel1.Dock = DockStyle.Right;
            this.panel1.Location = new Point(694, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(229, 35);
            this.panel1.TabIndex = 2;
            // 
            // txtSearch
            // 
            this.txtSearch.BackColor = Color.White;
            this.txtSearch.BorderColor = Color.Transparent;
            this.txtSearch.BorderColorHover = Color.FromArgb(164, 200, 239);
            this.txtSearch.BtnFont = new Font("Microsoft YaHei UI", 9F);
            this.txtSearch.BtnForeColor = SystemColors.ControlText;
            this.txtSearch.BtnHoverImg = null;
            this.txtSearch.BtnImg = Resources.search_a;
            this.txtSearch.BtnText = "";
            this.txtSearch.BtnToolTip = "快捷键 Shift+F";
            this.txtSearch.BtnVisible = true;
            this.txtSearch.Font = new Font("Microsoft YaHei UI", 9F);
            this.txtSearch.IsDisBtnAll = true;
            this.txtSearch.Location = new Point(13, 7);
            this.txtSearch.Margin = new Padding(3, 4, 3, 4);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Padding = new Padding(1);
            this.txtSearch.PrompteText = "按标题搜索";
            this.txtSearch.PromptFont = new Font("Microsoft YaHei UI", 9F);
            this.txtSearch.PromptForeColor = SystemColors.GrayText;
            this.txtSearch.Size = new Size(206, 21);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.txtMainMarginTop = 1;
            this.txtSearch.BtnClick += new EventHandler(this.txtSearch_BtnClick);
            this.txtSearch.EnterKeyUp += new EventHandler(this.txtSearch_BtnClick);
            // 
            // cmsSet
            // 
            this.cmsSet.Font = new Font("Microsoft YaHei UI", 9F);
            this.cmsSet.ImageScalingSize = new Size(20, 20);
            this.cmsSet.Items.AddRange(new ToolStripItem[] {
                tsmiAccount_n,
                tsmiAccountAdmin,
                tsmiLogout,
                this.tsmiLastSync,
                toolStripSeparator3,
                tsmiOption,
                this.tsmiSkin,
                tsmiHelp_c,
                tsmiCheckNewVer,
                tsmiSupport,
                tsmiAbout,
                tsmiQuit});
            this.cmsSet.Name = "cmsFile";
            this.cmsSet.Size = new Size(195, 252);
            // 
            // tsmiSkin
            // 
            this.tsmiSkin.Image = Resources.skin;
            this.tsmiSkin.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiSkin.Name = "tsmiSkin";
            this.tsmiSkin.Size = new Size(194, 22);
            this.tsmiSkin.Text = "皮肤颜色";
            // 
            // tsmiLastSync
            // 
            this.tsmiLastSync.Name = "tsmiLastSync";
            this.tsmiLastSync.Size = new Size(194, 22);
            this.tsmiLastSync.Text = "最后同步";
            this.tsmiLastSync.Click += new EventHandler(this.tsmiLastSync_Click);
            // 
            // tsmiDisMainFrm
            // 
            this.tsmiDisMainFrm.Name = "tsmiDisMainFrm";
            this.tsmiDisMainFrm.Size = new Size(178, 22);
            this.tsmiDisMainFrm.Text = "显示主窗口";
            this.tsmiDisMainFrm.Click += new EventHandler(this.ShowMainToolStripMenuItem_Click);
            // 
            // tsmiAddEvent
            // 
            this.tsmiAddEvent.Name = "tsmiAddEvent";
            this.tsmiAddEvent.Size = new Size(178, 22);
            this.tsmiAddEvent.Text = "添加事务";
            this.tsmiAddEvent.Click += new EventHandler(this.tsmiAddEvent_Click);
            // 
            // nfiMain
            // 
            this.nfiMain.ContextMenuStrip = this.cmsNfi;
            this.nfiMain.Icon = ((Icon)(resources.GetObject("nfiMain.Icon")));
            this.nfiMain.Visible = true;
            this.nfiMain.MouseClick += new MouseEventHandler(this.nfiMain_MouseClick);
            // 
            // cmsNfi
            // 
            this.cmsNfi.Font = new Font("Microsoft YaHei UI", 9F);
            this.cmsNfi.ImageScalingSize = new Size(20, 20);
            this.cmsNfi.Items.AddRange(new ToolStripItem[] {
                this.tsmiAddEvent,
                this.tsmiDisMainFrm,
                toolStripSeparator1,
                tsmiCloseApp});
            this.cmsNfi.Name = "cmsNfi";
            this.cmsNfi.Size = new Size(179, 76);
            // 
            // cmsTagTool
            // 
            this.cmsTagTool.Font = new Font("Microsoft YaHei UI", 9F);
            this.cmsTagTool.ImageScalingSize = new Size(20, 20);
            this.cmsTagTool.Items.AddRange(new ToolStripItem[] { this.tsmiTagToolBtnRemove });
            this.cmsTagTool.Name = "cmsTagTool";
            this.cmsTagTool.ShowImageMargin = false;
            this.cmsTagTool.Size = new Size(74, 26);
            // 
            // tsmiTagToolBtnRemove
            // 
            this.tsmiTagToolBtnRemove.Name = "tsmiTagToolBtnRemove";
            this.tsmiTagToolBtnRemove.Size = new Size(73, 22);
            this.tsmiTagToolBtnRemove.Text = "移除";
            this.tsmiTagToolBtnRemove.Click += new EventHandler(this.tsmiTagToolBtnRemove_Click);
            // 
            // panMain
            // 
            this.panMain.BackColor = Color.WhiteSmoke;
            this.panMain.Cursor = Cursors.Default;
            this.panMain.Dock = DockStyle.Fill;
            this.panMain.ForeColor = SystemColors.AppWorkspace;
            this.panMain.Location = new Point(2, 67);
            this.panMain.Name = "panMain";
            this.panMain.Size = new Size(923, 366);
            this.panMain.TabIndex = 6;
            // 
            // btnBotSet
            // 
            this.btnBotSet.BackColor = Color.Transparent;
            this.btnBotSet.BackgroundImage = Resources.set;
            this.btnBotSet.BackgroundImageLayout = ImageLayout.Center;
            this.btnBotSet.Dock = DockStyle.Left;
            this.btnBotSet.FlatAppearance.BorderSize = 0;
            this.btnBotSet.FlatStyle = FlatStyle.Flat;
            this.btnBotSet.Location = new Point(80, 0);
            this.btnBotSet.Name = "btnBotSet";
            this.btnBotSet.Size = new Size(40, 30);
            this.btnBotSet.TabIndex = 8;
            this.btnBotSet.TabStop = false;
            this.toolTip1.SetToolTip(this.btnBotSet, "账户、设置、关于。快捷键:Ctrl + O");
            this.btnBotSet.UseVisualStyleBackColor = false;
            this.btnBotSet.Click += new EventHandler(this.btnBotSet_Click);
            // 
            // btnSync
            // 
            this.btnSync.AutoSize = true;
            this.btnSync.BackColor = Color.Transparent;
            this.btnSync.BackgroundImageLayout = ImageLayout.Center;
            this.btnSync.Dock = DockStyle.Right;
            this.btnSync.FlatAppearance.BorderSize = 0;
            this.btnSync.FlatStyle = FlatStyle.Flat;
            this.btnSync.Image = Resources.loadNo;
            this.btnSync.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSync.Location = new Point(597, 0);
            this.btnSync.Name = "btnSync";
            this.btnSync.Size = new Size(60, 30);
            this.btnSync.TabIndex = 19;
            this.btnSync.TabStop = false;
            this.btnSync.Text = "同步";
            this.btnSync.TextAlign = ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnSync, "快捷键：F10");
            this.btnSync.UseVisualStyleBackColor = false;
            this.btnSync.Click += new EventHandler(this.btnSync_Click);
            // 
            // btnReview
            // 
            this.btnReview.AutoSize = true;
            this.btnReview.BackColor = Color.Transparent;
            this.btnReview.BackgroundImageLayout = ImageLayout.Center;
            this.btnReview.Dock = DockStyle.Right;
            this.btnReview.FlatAppearance.BorderSize = 0;
            this.btnReview.FlatStyle = FlatStyle.Flat;
            this.btnReview.Image = Resources.calendar;
            this.btnReview.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnReview.Location = new Point(727, 0);
            this.btnReview.Name = "btnReview";
            this.btnReview.Size = new Size(58, 30);
            this.btnReview.TabIndex = 17;
            this.btnReview.TabStop = false;
            this.btnReview.Text = "回顾";
            this.btnReview.TextAlign = ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnReview, "快捷键：Ctrl + W");
            this.btnReview.UseVisualStyleBackColor = false;
            this.btnReview.Visible = false;
            this.btnReview.Click += new EventHandler(this.btnReview_Click);
            // 
            // btnCalendar
            // 
            this.btnCalendar.BackColor = Color.Transparent;
            this.btnCalendar.BackgroundImage = Resources.cale;
            this.btnCalendar.BackgroundImageLayout = ImageLayout.Center;
            this.btnCalendar.Dock = DockStyle.Left;
            this.btnCalendar.FlatAppearance.BorderSize = 0;
            this.btnCalendar.FlatStyle = FlatStyle.Flat;
            this.btnCalendar.Location = new Point(40, 0);
            this.btnCalendar.Name = "btnCalendar";
            this.btnCalendar.Size = new Size(40, 30);
            this.btnCalendar.TabIndex = 12;
            this.btnCalendar.TabStop = false;
            this.toolTip1.SetToolTip(this.btnCalendar, "显示/隐藏月历窗口 快捷键：Ctrl + M");
            this.btnCalendar.UseVisualStyleBackColor = false;
            this.btnCalendar.Click += new EventHandler(this.btnCalendar_Click);
            // 
            // btnTag
            // 
            this.btnTag.BackColor = Color.Transparent;
            this.btnTag.BackgroundImage = Resources.left;
            this.btnTag.BackgroundImageLayout = ImageLayout.Center;
            this.btnTag.Dock = DockStyle.Left;
            this.btnTag.FlatAppearance.BorderSize = 0;
            this.btnTag.FlatStyle = FlatStyle.Flat;
            this.btnTag.Location = new Point(0, 0);
            this.btnTag.Name = "btnTag";
            this.btnTag.Size = new Size(40, 30);
            this.btnTag.TabIndex = 21;
            this.btnTag.TabStop = false;
            this.toolTip1.SetToolTip(this.btnTag, "打开/关闭左侧窗口 快捷键：Ctrl + L");
            this.btnTag.UseVisualStyleBackColor = false;
            this.btnTag.Click += new EventHandler(this.btnTag_Click);
            // 
            // btnThingList
            // 
            this.btnThingList.AutoSize = true;
            this.btnThingList.BackColor = Color.Transparent;
            this.btnThingList.BackgroundImageLayout = ImageLayout.Center;
            this.btnThingList.Dock = DockStyle.Right;
            this.btnThingList.FlatAppearance.BorderSize = 0;
            this.btnThingList.FlatStyle = FlatStyle.Flat;
            this.btnThingList.Image = Resources.view_list;
            this.btnThingList.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnThingList.Location = new Point(785, 0);
            this.btnThingList.Name = "btnThingList";
            this.btnThingList.Size = new Size(58, 30);
            this.btnThingList.TabIndex = 18;
            this.btnThingList.TabStop = false;
            this.btnThingList.Text = "事务";
            this.btnThingList.TextAlign = ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnThingList, "快捷键：Ctrl + E");
            this.btnThingList.UseVisualStyleBackColor = false;
            this.btnThingList.Visible = false;
            this.btnThingList.Click += new EventHandler(this.btnThingList_Click);
            // 
            // btnThingEditEnable
            // 
            this.btnThingEditEnable.BackColor = Color.Transparent;
            this.btnThingEditEnable.BackgroundImage = Resources.edit;
            this.btnThingEditEnable.BackgroundImageLayout = ImageLayout.Center;
            this.btnThingEditEnable.Dock = DockStyle.Right;
            this.btnThingEditEnable.FlatAppearance.BorderSize = 0;
            this.btnThingEditEnable.FlatStyle = FlatStyle.Flat;
            this.btnThingEditEnable.Location = new Point(883, 0);
            this.btnThingEditEnable.Name = "btnThingEditEnable";
            this.btnThingEditEnable.Size = new Size(40, 30);
            this.btnThingEditEnable.TabIndex = 7;
            this.btnThingEditEnable.TabStop = false;
            this.toolTip1.SetToolTip(this.btnThingEditEnable, "打开/关闭编辑窗口 快捷键：Ctrl + R");
            this.btnThingEditEnable.UseVisualStyleBackColor = false;
            this.btnThingEditEnable.Click += new EventHandler(this.btnThingEditEnable_Click);
            // 
            // btnSet
            // 
            this.btnSet.BackColor = Color.Transparent;
            this.btnSet.BackgroundImage = Resources.elipShu;
            this.btnSet.BackgroundImageLayout = ImageLayout.Center;
            this.btnSet.ContextMenuStrip = this.cmsSet;
            this.btnSet.Dock = DockStyle.Right;
            this.btnSet.FlatAppearance.BorderSize = 0;
            this.btnSet.FlatStyle = FlatStyle.Flat;
            this.btnSet.Location = new Point(778, 0);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new Size(35, 30);
            this.btnSet.TabIndex = 22;
            this.btnSet.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSet, "设置、消息、账户、帮助");
            this.btnSet.UseVisualStyleBackColor = false;
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = Color.WhiteSmoke;
            this.panelBottom.Controls.Add(btnLock);
            this.panelBottom.Controls.Add(this.btnBotSet);
            this.panelBottom.Controls.Add(btnSearch);
            this.panelBottom.Controls.Add(this.btnSync);
            this.panelBottom.Controls.Add(btnRecy);
            this.panelBottom.Controls.Add(this.btnReview);
            this.panelBottom.Controls.Add(this.btnCalendar);
            this.panelBottom.Controls.Add(this.btnTag);
            this.panelBottom.Controls.Add(this.lblMsg);
            this.panelBottom.Controls.Add(this.btnThingList);
            this.panelBottom.Controls.Add(btnAddThing);
            this.panelBottom.Controls.Add(this.btnThingEditEnable);
            this.panelBottom.Cursor = Cursors.Default;
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Location = new Point(2, 433);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(923, 30);
            this.panelBottom.TabIndex = 5;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = Color.Transparent;
            this.lblMsg.Location = new Point(129, 8);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new Size(47, 15);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "lblMsg";
            this.lblMsg.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panTop
            // 
            this.panTop.BackColor = Color.FromArgb(30, 115, 156);
            this.panTop.BackgroundImageLayout = ImageLayout.Stretch;
            this.panTop.Controls.Add(this.panTitle);
            this.panTop.Controls.Add(panMenu);
            this.panTop.Cursor = Cursors.Default;
            this.panTop.Dock = DockStyle.Top;
            this.panTop.Location = new Point(2, 2);
            this.panTop.Name = "panTop";
            this.panTop.Size = new Size(923, 65);
            this.panTop.TabIndex = 1;
            // 
            // panTitle
            // 
            this.panTitle.BackColor = Color.Transparent;
            this.panTitle.Controls.Add(this.btnSet);
            this.panTitle.Controls.Add(this.lblNotic);
            this.panTitle.Controls.Add(this.lblAccount);
            this.panTitle.Controls.Add(panLogo);
            this.panTitle.Controls.Add(btnMin);
            this.panTitle.Controls.Add(btnMax);
            this.panTitle.Controls.Add(btnClose);
            this.panTitle.Cursor = Cursors.Default;
            this.panTitle.Dock = DockStyle.Top;
            this.panTitle.Location = new Point(0, 0);
            this.panTitle.Name = "panTitle";
            this.panTitle.Size = new Size(923, 30);
            this.panTitle.TabIndex = 0;
            this.panTitle.MouseDoubleClick += new MouseEventHandler(this.panTitle_MouseDoubleClick);
            // 
            // lblNotic
            // 
            this.lblNotic.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblNotic.BackColor = Color.Transparent;
            this.lblNotic.Cursor = Cursors.Hand;
            this.lblNotic.ForeColor = Color.White;
            this.lblNotic.Location = new Point(646, 0);
            this.lblNotic.Name = "lblNotic";
            this.lblNotic.Size = new Size(123, 28);
            this.lblNotic.TabIndex = 21;
            this.lblNotic.Text = "msg";
            this.lblNotic.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Cursor = Cursors.Hand;
            this.lblAccount.ForeColor = Color.White;
            this.lblAccount.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblAccount.Location = new Point(81, 8);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new Size(43, 15);
            this.lblAccount.TabIndex = 21;
            this.lblAccount.Text = "@mail";
            this.lblAccount.TextAlign = ContentAlignment.MiddleLeft;
            this.lblAccount.Click += new EventHandler(this.lblAccount_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(208, 227, 239);
            this.ClientSize = new Size(927, 465);
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panTop);
            this.Font = new Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new Size(400, 200);
            this.Name = "FrmMain";
            this.Padding = new Padding(2);
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "dorviRo";
            this.Activated += new EventHandler(this.FrmMain_Activated);
            this.Deactivate += new EventHandler(this.FrmMain_Deactivate);
            this.FormClosing += new FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new EventHandler(this.FrmMain_Load);
            this.Shown += new EventHandler(this.FrmMain_Shown);
            this.ResizeEnd += new EventHandler(this.FrmMain_ResizeEnd);
            this.LocationChanged += new EventHandler(this.FrmMain_ResizeEnd);
            this.KeyDown += new KeyEventHandler(this.FrmMain_KeyDown);
            panLogo.ResumeLayout(false);
            panLogo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnClose)).EndInit();
            panMenu.ResumeLayout(false);
            panMenu.PerformLayout();
            this.tsTool.ResumeLayout(false);
            this.tsTool.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.cmsSet.ResumeLayout(false);
            this.cmsNfi.ResumeLayout(false);
            this.cmsTagTool.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panTop.ResumeLayout(false);
            this.panTitle.ResumeLayout(false);
            this.panTitle.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
