/*
 * A borderless desktop window that shows one thing (title, tags and HTML body) and writes edits
 * back through ThingSys. The constructor sizes and places the window from its DeskWinConfig.
 * ShowNoActivate then loads the thing named by the config's comma-separated Factor, and every
 * later reload reuses the cached _oldEvent. Edits are saved on Ctrl+S, on the save button, on a
 * one-minute timer that runs between Enter and Deactivate, and on deactivation, always through
 * Save, which writes nothing unless IsChange reports a difference. ThingSys, TagSys and
 * SyncDataSys notifications trigger reloads. GetConfig copies position, size, visibility and
 * colour back into the config, and a user close outside app shutdown removes the config from
 * ConfigCenter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Things;
using Selvetix.dorviRo.WinPc.WinUI.Annex;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    /// <summary>
    /// 桌面显示的某一个事务容器窗口
    /// </summary>
    public sealed class FrmDeskEvent
        : FrmDesk
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Panel panel1;
            this.panLs = new System.Windows.Forms.Panel();
            this.htmEvent = new Selvetix.dorviRo.WinPc.WinUI.Controls.UcHtmlEdit();
            this.ucTags = new Selvetix.dorviRo.WinPc.WinUI.Tags.UcTagsTextBox();
            this.txtEvent = new Selvetix.dorviRo.WinPc.WinUI.Things.UcThingTextBox();
            this.panTitle = new Selvetix.dorviRo.WinPc.WinUI.Controls.PanelMoveFrm();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSkin = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnHide = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            panel1 = new System.Windows.Forms.Panel();
            panel1.SuspendLayout();
            this.panLs.SuspendLayout();
            this.panTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.Transparent;
            panel1.Controls.Add(this.panLs);
            panel1.Controls.Add(this.panTitle);
            panel1.Cursor = System.Windows.Forms.Cursors.Default;
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(2, 2);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(498, 287);
            panel1.TabIndex = 4;
            // 
            // panLs
            // 
            this.panLs.BackColor = System.Drawing.Color.White;
            this.panLs.Controls.Add(this.htmEvent);
            this.panLs.Controls.Add(this.ucTags);
            this.panLs.Controls.Add(this.txtEvent);
            this.panLs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panLs.Location = new System.Drawing.Point(0, 28);
            this.panLs.Name = "panLs";
            this.panLs.Size = new System.Drawing.Size(498, 259);
            this.panLs.TabIndex = 0;
            // 
            // htmEvent
            // 
            this.htmEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htmEvent.IsMin = true;
            this.htmEvent.Location = new System.Drawing.Point(0, 47);
            this.htmEvent.MinimumSize = new System.Drawing.Size(20, 20);
            this.htmEvent.Name = "htmEvent";
            this.htmEvent.ScriptErrorsSuppressed = true;
            this.htmEvent.Size = new System.Drawing.Size(498, 212);
            this.htmEvent.TabIndex = 2;
            this.htmEvent.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.htmEvent_PreviewKeyDown);
            // 
            // ucTags
            // 
            this.ucTags.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.ucTags.AutoSize = true;
            this.ucTags.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucTags.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ucTags.BackColor = System.Drawing.Color.Transparent;
            this.ucTags.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucTags.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ucTags.Location = new System.Drawing.Point(0, 22);
            this.ucTags.Margin = new System.Windows.Forms.Padding(0);
            this.ucTags.Name = "ucTags";
            this.ucTags.Size = new System.Drawing.Size(498, 25);
            this.ucTags.TabIndex = 1;
            // 
            // txtEvent
            // 
            this.txtEvent.BackColor = System.Drawing.Color.Transparent;
            this.txtEvent.BorderColor = System.Drawing.Color.Silver;
            this.txtEvent.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
            this.txtEvent.BtnFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtEvent.BtnForeColor = System.Drawing.SystemColors.ControlText;
            this.txtEvent.BtnHoverImg = null;
            this.txtEvent.BtnImg = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.view_list;
            this.txtEvent.BtnText = "";
            this.txtEvent.BtnToolTip = "打开编辑窗口";
            this.txtEvent.BtnVisible = true;
            this.txtEvent.CurrThingListParam = null;
            this.txtEvent.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtEvent.EnterAdd = false;
            this.txtEvent.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEvent.IsDisBtnAll = true;
            this.txtEvent.Location = new System.Drawing.Point(0, 0);
            this.txtEvent.Margin = new System.Windows.Forms.Padding(4);
            this.txtEvent.Name = "txtEvent";
            this.txtEvent.Padding = new System.Windows.Forms.Padding(1);
            this.txtEvent.PrompteText = "标题 必填";
            this.txtEvent.PromptFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEvent.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.txtEvent.Size = new System.Drawing.Size(498, 22);
            this.txtEvent.TabIndex = 0;
            this.txtEvent.txtMainMarginTop = 4;
            this.txtEvent.BtnClick += new System.EventHandler(this.txtEvent_BtnClick);
            // 
            // panTitle
            // 
            this.panTitle.BackColor = System.Drawing.Color.Transparent;
            this.panTitle.Controls.Add(this.btnSave);
            this.panTitle.Controls.Add(this.btnSkin);
            this.panTitle.Controls.Add(this.btnDel);
            this.panTitle.Controls.Add(this.btnHide);
            this.panTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTitle.Location = new System.Drawing.Point(0, 0);
            this.panTitle.Name = "panTitle";
            this.panTitle.Size = new System.Drawing.Size(498, 28);
            this.panTitle.TabIndex = 10;
            this.panTitle.MouseEnter += new System.EventHandler(this.panelMoveFrm1_MouseEnter);
            this.panTitle.MouseLeave += new System.EventHandler(this.panelMoveFrm1_MouseLeave);
            // 
            // btnSave
            // 
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.file;
            this.btnSave.Location = new System.Drawing.Point(7, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(28, 20);
            this.btnSave.TabIndex = 3;
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnSave, "保存");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.MouseLeave += new System.EventHandler(this.btnSave_MouseLeave);
            this.btnSave.MouseHover += new System.EventHandler(this.btnSave_MouseHover);
            // 
            // btnSkin
            // 
            this.btnSkin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSkin.FlatAppearance.BorderSize = 0;
            this.btnSkin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSkin.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.skin;
            this.btnSkin.Location = new System.Drawing.Point(396, 4);
            this.btnSkin.Name = "btnSkin";
            this.btnSkin.Size = new System.Drawing.Size(25, 20);
            this.btnSkin.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnSkin, "设置皮肤");
            this.btnSkin.UseVisualStyleBackColor = true;
            this.btnSkin.Visible = false;
            this.btnSkin.Click += new System.EventHandler(this.btnSkin_Click);
            this.btnSkin.MouseLeave += new System.EventHandler(this.btnSave_MouseLeave);
            this.btnSkin.MouseHover += new System.EventHandler(this.btnSave_MouseHover);
            // 
            // btnDel
            // 
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel.FlatAppearance.BorderSize = 0;
            this.btnDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDel.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.x;
            this.btnDel.Location = new System.Drawing.Point(432, 4);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(25, 20);
            this.btnDel.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnDel, "删除此快捷窗口");
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Visible = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            this.btnDel.MouseLeave += new System.EventHandler(this.btnSave_MouseLeave);
            this.btnDel.MouseHover += new System.EventHandler(this.btnSave_MouseHover);
            // 
            // btnHide
            // 
            this.btnHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHide.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnHide.FlatAppearance.BorderSize = 0;
            this.btnHide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHide.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.min;
            this.btnHide.Location = new System.Drawing.Point(468, 4);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(25, 20);
            this.btnHide.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnHide, "隐藏此快捷窗口");
            this.btnHide.UseVisualStyleBackColor = true;
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
            this.btnHide.MouseLeave += new System.EventHandler(this.btnSave_MouseLeave);
            this.btnHide.MouseHover += new System.EventHandler(this.btnSave_MouseHover);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // FrmDeskEvent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(502, 291);
            this.ControlBox = false;
            this.Controls.Add(panel1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(150, 200);
            this.Name = "FrmDeskEvent";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmDesk";
            this.Activated += new System.EventHandler(this.FrmDesk_Activated);
            this.Deactivate += new System.EventHandler(this.FrmDeskEvent_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDeskEvent_FormClosing);
            this.Enter += new System.EventHandler(this.FrmDeskEvent_Enter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDesk_KeyDown);
            this.MouseLeave += new System.EventHandler(this.panelMoveFrm1_MouseLeave);
            this.Move += new System.EventHandler(this.FrmDesk_Move);
            panel1.ResumeLayout(false);
            this.panLs.ResumeLayout(false);
            this.panLs.PerformLayout();
            this.panTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        System.ComponentModel.IContainer components;
        System.Windows.Forms.Panel panLs;
        System.Windows.Forms.Button btnHide;
        System.Windows.Forms.Button btnSkin;
        System.Windows.Forms.ToolTip toolTip1;
        System.Windows.Forms.Button btnDel;
        Controls.PanelMoveFrm panTitle;
        UcThingTextBox txtEvent;
        System.Windows.Forms.Button btnSave;
        Controls.UcHtmlEdit htmEvent;
        Tags.UcTagsTextBox ucTags;
        /// <summary>
        /// Auto-save timer, started in FrmDeskEvent_Enter, stopped on deactivation and disposed
        /// when the form closes.
        /// </summary>
        Timer tmAutoSave = new Timer();
        CmsDeskWinSkin _cmsSkin = null;
        /// <summary>
        /// 标记随外部改变时的状态
        /// </summary>
        bool isInitOrClose = true;
        /// <summary>
        /// True between Activated and a real Deactivate; the tag and sync reload handlers skip
        /// reloading while it is true.
        /// </summary>
        bool isActivate;
        /// <summary>
        /// The thing as last loaded from ThingSys; IsChange compares the editors against it, and
        /// the reload handlers pass it back to LoadEvent.
        /// </summary>
        Thing _oldEvent;



        /// <summary>
        /// Throws unless the config's list type is Thing, so the window only ever hosts a single
        /// thing.
        /// </summary>
        public FrmDeskEvent(DeskWinConfig config)
            : base(config)
        {
            if (ThisConfig == null)
                return;
            if (config.ListParam.ListType != Comm.emThingListType.Thing)
            {
                throw new Exception("desk windows type error! must is event");
            }
            InitializeComponent();
            this.Padding = new Padding(2);

            ThisConfig = config;
            InitWin();
            #region 自动保存
            // 60000 ms, so an unsaved edit is written at most about a minute after it is made
            // while the window keeps focus.
            tmAutoSave.Interval = 60000;
            tmAutoSave.Tag = "autoSaveDesk";
            tmAutoSave.Tick += new EventHandler(OnAutoSaveTick);

            #region 注册外部改变事件
            // These static subscriptions keep the form reachable from the system classes until
            // Dispose removes them.
            ThingSys.EventHandled += new TtThingHandler(EventSys_EventHandled);
            TagSys.TagHandled += new TagHandler(TagSys_TagHandled);
            SyncDataSys.SyncDataCompleted += new SyncDataHandler(SyncDataSys_SyncDataCompleted);
            #endregion
            #endregion
        }
        protected override void Dispose(bool disposing)
        {
            #region 取消外部改变事件
            // Removing a newly created delegate works because delegates compare equal by target
            // and method.
            ThingSys.EventHandled -= new TtThingHandler(EventSys_EventHandled);
            TagSys.TagHandled -= new TagHandler(TagSys_TagHandled);
            SyncDataSys.SyncDataCompleted -= new SyncDataHandler(SyncDataSys_SyncDataCompleted);
            #endregion

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        void TagSys_TagHandled(TagHandleArgs arg)
        {
            // Only Edit and ReCache fall through to the reload; Del and any other type return.
            switch (arg.doType)
            {
                case emTagHandleType.Edit: break;
                case emTagHandleType.Del: return;
                case emTagHandleType.ReCache: break;
                default: return;
            }

            // The reload is skipped while the user is editing so it cannot overwrite text that has
            // not been saved.
            if (!isActivate)//非激活状态时加载新的内容
                LoadEvent(_oldEvent);
        }

        void SyncDataSys_SyncDataCompleted(SyncDataHandleArgs arg)
        {
            if (arg.Success && !isActivate)//非激活状态时加载新的内容
            {
                // Only a nonzero ReturnCode on a successful sync triggers a reload, and only when
                // the window is inactive.
                if (arg.ReturnCode != 0)//下载完全部才执行
                    LoadEvent(_oldEvent);
            }

        }

        void EventSys_EventHandled(ThingHandleArgs arg)
        {
            if (_oldEvent == null)
                return;
            // A null thing in the args is treated as affecting every window, so only Edit or
            // unlisted types reach the reload.
            if (arg.thing != null)
            {
                // Both ThingId and RecurId must match, so another occurrence of the same recurring
                // thing is ignored.
                if (arg.thing.ThingId != _oldEvent.ThingId || arg.thing.RecurId != _oldEvent.RecurId)
                    return;
            }

            // Unlike the tag and sync handlers, this one does not check isActivate.
            switch (arg.handleType)
            {
                case emThingHandleType.Edit: break;
                case emThingHandleType.SetCompleted: return;
                case emThingHandleType.SetParent: return;
                case emThingHandleType.ToRecycle: return;
                default:
                    break;
            }

            LoadEvent(_oldEvent);
        }

        /// <summary>
        /// 窗体初始化
        /// </summary>
        void InitWin()
        {
            Size = new Size(ThisConfig.DeskWinProp.w, ThisConfig.DeskWinProp.h);
            SetLocation();
            BackColor = ThisConfig.DeskWinProp.backColor;
            // The native handle is passed to the WinAPI helper, which creates the handle if it
            // does not exist yet.
            new WinAPI().SetDeskWindow(Handle);

            // A window saved as hidden is neither shown nor loaded here; its content loads the
            // first time ShowNoActivate runs.
            if (!ThisConfig.DeskWinProp.hide)
                ShowNoActivate();
        }
        //设置窗口位置合法性
        void SetLocation()
        {
            int wFull = 0, hFull = 0;
            // The right edge of the last entry in Screen.AllScreens is used as the horizontal
            // limit, and the working-area height minus 30 as the vertical one.
            Rectangle screenRect = Screen.AllScreens[Screen.AllScreens.Length - 1].Bounds;
            wFull = screenRect.Right;
            hFull = SystemInformation.WorkingArea.Height - 30;

            // Example: right edge 1920, width 502 and a saved x of 1950, which is beyond 1915,
            // give x = 1418, so the window sits flush with the right edge. The saved y is capped
            // at hFull in both branches.
            if (ThisConfig.DeskWinProp.x > wFull - 5)
            {
                Location = new Point(wFull - Width, ThisConfig.DeskWinProp.y > hFull ? hFull : ThisConfig.DeskWinProp.y);
            }
            else
                Location = new Point(ThisConfig.DeskWinProp.x, ThisConfig.DeskWinProp.y > hFull ? hFull : ThisConfig.DeskWinProp.y);

        }

        /// <summary>
        /// 获取此桌面窗口的配置信息
        /// </summary>
        /// <returns></returns>
        public override DeskWinConfig GetConfig()
        {
            // Writes into the shared config object and returns that same instance, not a copy.
            ThisConfig.DeskWinProp.x = Location.X;
            ThisConfig.DeskWinProp.y = Location.Y;
            ThisConfig.DeskWinProp.w = Size.Width;
            ThisConfig.DeskWinProp.h = Size.Height;
            ThisConfig.DeskWinProp.hide = !Visible;
            ThisConfig.DeskWinProp.backColor = BackColor;

            return ThisConfig;
        }


        /// <summary>
        /// 窗口不激活
        /// </summary>
        public override void ShowNoActivate()
        {
            // The window is shown without taking focus, then the HTML editor is loaded before
            // LoadEvent(null) resolves the thing from the config.
            WinAPI.ShowWindow(this.Handle, (int)WinAPI.SW.SHOWNOACTIVATE);

            htmEvent.Load();
            LoadEvent(null);
        }

        #region 外部事件

        void FrmDeskEvent_Enter(object sender, EventArgs e)
        {
            // Enter fires when focus comes into the form.
            tmAutoSave.Start();
        }

        /// <summary>
        /// 由激活转非激活，如果isInitOrClose=false则是手动操作，保存编辑内容
        /// </summary>
        void FrmDeskEvent_Deactivate(object sender, EventArgs e)
        {
            tmAutoSave.Stop();
            // While the tag popup is open, focus has only moved into that popup, so the timer is
            // stopped but the window stays active and nothing is saved.
            if (ucTags.PopupVisible)
                return;
            isActivate = false;
            // The flag starts true, so the first deactivation after creation only clears it.
            // btnDel_Click sets it during its confirmation box so that box does not cause a save.
            if (isInitOrClose)
            {
                isInitOrClose = false;
                return;
            }
            Save();

        }

        /// <summary>
        /// 移入标题栏时显示关闭按钮
        /// </summary>
        void panelMoveFrm1_MouseEnter(object sender, EventArgs e)
        {
            btnDel.Visible
                = btnSkin.Visible
                = true;
        }

        /// <summary>
        /// 移出标题栏时隐藏关闭按钮
        /// </summary>
        void panelMoveFrm1_MouseLeave(object sender, EventArgs e)
        {
            // Also wired to the form's MouseLeave. The cursor is tested against the title bar's
            // area in screen coordinates, so moving onto a button inside the bar keeps the buttons
            // visible.
            if (!RectangleToScreen(panTitle.ClientRectangle).Contains(Control.MousePosition))
            {
                btnDel.Visible
                    = btnSkin.Visible
                    = false;
            }

        }

        void btnSkin_Click(object sender, EventArgs e)
        {
            // The menu is created and subscribed once, then reused, so ColorSelected never gets a
            // second handler.
            if (_cmsSkin == null)
            {
                _cmsSkin = new CmsDeskWinSkin(true);
                _cmsSkin.ColorSelected += new EventHandler(_cmsSkin_ColorSelected);
            }
            _cmsSkin.Show(btnSkin, new Point(0, 15));

        }

        void _cmsSkin_ColorSelected(object sender, EventArgs e)
        {
            btnDel.Visible
                = btnSkin.Visible
                = false;
            // The colour is only applied to the form; it reaches the config when GetConfig next
            // runs.
            BackColor = _cmsSkin.CurrColor;
        }


        /// <summary>
        /// 点击隐藏按钮
        /// </summary>
        void btnHide_Click(object sender, EventArgs e)
        {
            // Hide runs first so GetConfig records hide = true.
            Hide();
            GetConfig();
        }

        /// <summary>
        /// 点击删除按钮
        /// </summary>
        void btnDel_Click(object sender, EventArgs e)
        {
            isInitOrClose = true;// 删除操作

            if (MessageBoxMy.MsgBoxMy(this, "确定删除此桌面窗口？删除后您可以在主窗口再添加") != DialogResult.OK)
            {
                isInitOrClose = false;
                return;
            }
            isInitOrClose = false;

            Close();

        }

        /// <summary>
        /// 关闭时
        /// </summary>
        void FrmDeskEvent_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is disposed on every close, so a closed form cannot auto-save.
            tmAutoSave.Enabled = false;
            tmAutoSave.Dispose();
            switch (e.CloseReason)
            {
                // During application shutdown (isAppClose) the config is kept, so only a user
                // close of this window deletes it.
                case CloseReason.UserClosing:
                    if (!isAppClose)
                        DelThisDeskWin();
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// 激活后记录配置信息 设置外部改变标记
        /// </summary>
        void FrmDesk_Activated(object sender, EventArgs e)
        {
            // Records this window as the most recent desktop window in ConfigCenter.
            isActivate = true;
            new ConfigCenter().SetDeskWinLast(this);
        }

        void FrmDesk_Move(object sender, EventArgs e)
        {
            // Keeps the top edge between 0 and the working-area height minus 30. For example, with
            // a height of 1040, a move to y = 1100 snaps back to 1010.
            int hFull = SystemInformation.WorkingArea.Height;
            int y = Location.Y;
            if (y < 0)
                Location = new Point(Location.X, 0);
            if (y > hFull - 30)
                Location = new Point(Location.X, hFull - 30);
        }
        #endregion

        void FrmDesk_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // Escape is left to an open title or tag popup; otherwise it hides the window
                    // just as the hide button does.
                    if (txtEvent.IsPopupOpen || ucTags.PopupVisible)
                        break;
                    btnHide_Click(null, EventArgs.Empty);
                    break;
                case Keys.S:
                    if (!e.Control) break;
                    Save();
                    break;
                case Keys.Q:
                    if (e.Control)
                        ConfigCenter.MainForm.Exit();
                    break;
                default:
                    break;
            }

        }

        #region 加载数据
        void LoadEvent(Thing ev)
        {
            if (ev == null)
            {
                // Factor is expected to hold two comma-separated parts passed to ThingSys.GetBase.
                // With fewer than two parts the method returns and the window stays empty.
                string[] factors = ThisConfig.ListParam.Factor.Split(',');
                if (factors.Length < 2)
                    return;
                ev = ThingSys.GetBase(factors[0], factors[1]);
            }

            // ThingSys.Get fetches the thing again. A null result means it no longer exists, so
            // the window reports this and closes, and FormClosing removes its config.
            _oldEvent = new ThingSys().Get(ev);
            if (_oldEvent == null)
            {
                MessageBoxMy.WinMsg(this, "此事务已不存在，将删除此桌面窗口", MessageBoxIcon.Asterisk);
                Close();
                return;
            }

            // When TagList is null, ucTags keeps whatever names it showed before.
            if (_oldEvent.TagList != null)
            {
                List<string> ss = new List<string>();
                foreach (Tag t in _oldEvent.TagList)
                {
                    ss.Add(t.FullName);
                }
                ucTags.TagsName = ss;
            }
            // The title is also copied to the form's Text.
            txtEvent.Text = this.Text = _oldEvent.Title;
            // The body is passed through ReplaceAnnexPath before display; IsChange accounts for
            // this rewritten form.
            htmEvent.Html = AnnexUtil.ReplaceAnnexPath(_oldEvent, this);

        }
        #endregion

        #region 操作
        /// <summary>
        /// 删除桌面窗口
        /// </summary>
        void DelThisDeskWin()
        {
            // The form is removed from the live list first, then its config, and the list is
            // reassigned to its own property.
            FrmDesk frm = new ConfigCenter().FindDeskWin(ThisConfig);
            ConfigCenter.DeskFrmLs.Remove(frm);

            ConfigCenter.DeskWinsConfig.Remove(ThisConfig);
            ConfigCenter.DeskWinsConfig = ConfigCenter.DeskWinsConfig;// 更新配置文件
        }
        #endregion

        /// <summary>
        /// 手动保存
        /// </summary>
        void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        #region 保存
        /// <summary>
        /// 保存
        /// </summary>
        void Save()
        {
            // Returning early here keeps the timer and deactivation saves from writing unchanged
            // content.
            if (!IsChange())
                return;

            // The textbox text is parsed into a Thing. Only its Title is checked here, and the
            // whole parsed Thing is handed to EditTitleRemarkAndTags.
            Thing te = TextThingParse.Parse(txtEvent.Text);

            if (te == null || te.Title == string.Empty)
            {
                Tool.DisFrmMsg("请填写标题", this);
                txtEvent.Focus();
                return;
            }

            // A fresh Thing carries only the trimmed body and the tag list, with tags built from
            // full names and an empty first argument.
            Thing t = new Thing();
            t.Body = htmEvent.Html.Trim();

            if (ucTags.TagsName != null)
            {
                t.TagList = new List<Tag>();
                foreach (var item in ucTags.TagsName)
                {
                    t.TagList.Add(new Tag("", item));
                }
            }

            ThingSys sys = new ThingSys();
            // The original, the body and tags, and the parsed title are passed together. On
            // failure the user is told and the annex update is skipped.
            bool saved = sys.EditTitleRemarkAndTags(_oldEvent, t, te);

            if (!saved)
            {
                Tool.DisFrmMsg("保存失败", this);
                return;
            }
            
            AnnexUtil.UpdateAnnexDB(t, true);

            Tool.DisFrmMsg("保存成功", this);
        }
        /// <summary>
        /// 是否更改
        /// </summary>
        bool IsChange()
        {
            if (_oldEvent == null)
                return false;
            // The textbox is trimmed but the stored title is not, so a stored title with
            // surrounding spaces always counts as changed.
            if (!txtEvent.Text.Trim().Equals(_oldEvent.Title))
                return true;
            // The body counts as changed only when it differs from both the raw stored body and
            // the path-rewritten form that LoadEvent displays.
            if (!htmEvent.Html.Trim().Equals(_oldEvent.Body) && AnnexUtil.ReplaceAnnexPath(_oldEvent, null).Trim() != htmEvent.Html.Trim())
                return true;

            // Tags are compared as ordered comma-joined strings, so the same tags in another order
            // count as a change.
            string oldTag = ucTags.TagsName == null ? "" : string.Join(",", ucTags.TagsName.ToArray());

            StringBuilder sb = new StringBuilder();
            // A null TagList counts as no tags, as LoadEvent also checks for null.
            if (_oldEvent.TagList != null)
            foreach (var item in _oldEvent.TagList)
            {
                sb.Append(item.FullName + ",");
            }
            // Strips the trailing comma: tags "a" and "b" build "a,b," and become "a,b". An empty
            // builder gives "".
            string oldTag2 = sb.Length < 2 ? "" : sb.ToString().Substring(0, sb.Length - 1);
            if (!oldTag.Equals(oldTag2))
                return true;

            return false;
        }

        /// <summary>
        /// 自动保存
        /// </summary>
        void OnAutoSaveTick(object sender, EventArgs e)
        {
            Save();
        }
        #endregion

        void txtEvent_BtnClick(object sender, EventArgs e)
        {
            // Opens a separate non-modal editor on the cached thing; this window reloads only
            // through the change handlers.
            var f = new FrmEdit(_oldEvent);
            f.Show();
        }

        /// <summary>
        /// Shared by all four title-bar buttons through the sender cast.
        /// </summary>
        void btnSave_MouseHover(object sender, EventArgs e)
        {
            ((Button)sender).BackColor = System.Drawing.Color.LightGray;
        }

        void btnSave_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).BackColor = System.Drawing.Color.Transparent;
        }


        /// <summary>
        /// Repeats the Ctrl+S and Ctrl+Q shortcuts for keys pressed inside the HTML editor. Escape
        /// is not handled here.
        /// </summary>
        void htmEvent_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.S:
                    if (!e.Control) break;
                    Save();
                    break;
                case Keys.Q:
                    if (e.Control)
                        ConfigCenter.MainForm.Exit();
                    break;
                default:
                    break;
            }
        }


    }
}
