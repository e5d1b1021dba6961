/*
 * Provides borderless desktop windows that each show one saved item list. FrmDesk holds the
 * DeskWinConfig and resizes the window when the left button is pressed near its border, by sending
 * a system sizing command. FrmDeskList embeds a FrmListThing, takes its size, position, colour and
 * visibility from the config, and writes them back in GetConfig. It hooks static TagSys,
 * SyncDataSys and ConfigCenter events to refresh its title and list, and unhooks them on Disposed.
 * A close started by the user deletes the window's config; CloseInApp closes it without deleting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Controls;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    #region 不可视层
    /// <summary>
    /// 桌面窗口基类
    /// </summary>
    public class FrmDesk : Form
    {
        private DeskWinConfig _thisConfig;
        /// <summary>
        /// 是否为程序调用的关闭
        /// </summary>
        protected bool isAppClose = false;

        /// <summary>
        /// 设计器调用构造桌面窗口
        /// </summary>
        public FrmDesk()
        { }
        /// <summary>
        /// 以程序化方式构建桌面窗口
        /// </summary>
        /// <param name="config"></param>
        public FrmDesk(DeskWinConfig config)
        {
            _thisConfig = config;
        }

        /// <summary>
        /// 该窗口的配置
        /// </summary>
        public DeskWinConfig ThisConfig
        {
            get { return _thisConfig; }
            set { _thisConfig = value; }
        }



        /// <summary>
        /// 在程序内部关闭该窗口
        /// </summary>
        public void CloseInApp()
        {
            // This flag must be set before Close, so that FrmDeskList_FormClosing sees it and
            // keeps the window's config.
            isAppClose = true;
            this.Close();
        }
        /// <summary>
        /// 显示桌面窗口且不获取焦点
        /// </summary>
        public virtual void ShowNoActivate()
        { }
        /// <summary>
        /// 获取桌面窗口的配置，用以保存
        /// </summary>
        /// <returns></returns>
        public virtual DeskWinConfig GetConfig()
        {
            return _thisConfig;
        }
        /// <summary>
        /// 设置窗口可拉伸
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (DesignMode) return;
            if (e.Button != MouseButtons.Left) return;

            // Releasing the capture taken by the press lets the system sizing loop, started by the
            // message below, take over the drag.
            WinAPI.ReleaseCapture();
            int valueID;
            // Corners use a 20-pixel zone and edges a 10-pixel band, and corners are tested first;
            // presses anywhere else return without resizing. For example, with Width 381 and
            // Height 474, a press at (375, 200) fails every corner test and matches e.X > 371,
            // which gives 2.
            if (e.X < 20 & e.Y < 20)
                valueID = 4;

            else if (e.X > Width - 10 & e.Y > Height - 20)
                valueID = 8;

            else if (e.X < 20 & e.Y > Height - 20)
                valueID = 7;

            else if (e.X > Width - 20 & e.Y < 20)
                valueID = 5;

            else if (e.X < 10)
                valueID = 1;

            else if (e.X > Width - 10)
                valueID = 2;

            else if (e.Y < 10)
                valueID = 3;

            else if (e.Y > Height - 10)
                valueID = 6;

            else
                return;

            // SC_SIZE (0xF000) plus a WMSZ edge code from 1 to 8, covering left, right, top,
            // top-left, top-right, bottom, bottom-left and bottom-right. The example above becomes
            // 0xF002, which sizes from the right edge.
            valueID = 0xf000 + valueID;
            // Sending WM_SYSCOMMAND lets the borderless form resize as if it had a sizing frame.
            WinAPI.SendMessage(Handle, WinAPI.WM_SYSCOMMAND, valueID, 0);
        }

        /// <summary>
        /// 根据鼠标位置设置光标
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (DesignMode) return;

            // Corners and edges both use 20-pixel bands here, which is wider than the 10-pixel
            // edge bands tested in OnMouseDown.
            if (e.X < 20 & e.Y < 20)
                Cursor = Cursors.SizeNWSE;

            else if (e.X > Width - 20 & e.Y > Height - 20)
                Cursor = Cursors.SizeNWSE;

            else if (e.X < 20 & e.Y > Height - 20)
                Cursor = Cursors.SizeNESW;

            else if (e.X > Width - 20 & e.Y < 20)
                Cursor = Cursors.SizeNESW;

            else if (e.X < 20 | e.X > Width - 20)
                Cursor = Cursors.SizeWE;

            else if (e.Y < 20 | e.Y > Height - 20)
                Cursor = Cursors.SizeNS;

            else
                Cursor = Cursors.Default;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // FrmDesk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmDesk";
            this.ResumeLayout(false);

        }


    }
    #endregion

    /// <summary>
    /// 列表型桌面窗口
    /// </summary>
    public sealed class FrmDeskList : FrmDesk
    {
        private CmsDeskWinSkin _cmsSkin;
        private FrmListThing frmThing;
        private System.ComponentModel.IContainer components;
        private Panel panLs;
        private LabalMoveFrm lblTitle;
        private Button btnHide;
        private Button btnSkin;
        private ToolTip toolTip1;
        private Button btnDel;
        private PanelMoveFrm panTitle;
        private Button btnReload;

        /// <summary>
        /// 构建桌面窗口
        /// </summary>
        /// <param name="config"></param>
        public FrmDeskList(DeskWinConfig config) : base(config)
        {
            // The Text setter only writes through to lblTitle after this call, because the label
            // does not exist before it.
            InitializeComponent();
            if (DesignMode) return;

            this.Disposed += new EventHandler(FrmDeskList_Disposed);
            Padding = new Padding(2);

            ThisConfig = config;
            // With no config, the window keeps only its designer layout and subscribes to no
            // events.
            if (ThisConfig == null) return;

            InitWin();
            // These are static events and keep this form referenced until FrmDeskList_Disposed
            // removes the handlers. Delegates compare by target and method, so the new instances
            // created there match these.
            TagSys.TagHandled +=new TagHandler(TagSys_TagHandled);
            SyncDataSys.SyncDataCompleted += new SyncDataHandler(SyncDataSys_SyncDataCompleted);
            ConfigCenter.OnRefreshLoopsTime += new EventHandler(WUIConfig_OnRefreshLoopsTime);
        }

        void FrmDeskList_Disposed(object sender, EventArgs e)
        {
            TagSys.TagHandled -= new TagHandler(TagSys_TagHandled);
            ConfigCenter.OnRefreshLoopsTime -= new EventHandler(WUIConfig_OnRefreshLoopsTime);
            SyncDataSys.SyncDataCompleted -= new SyncDataHandler(SyncDataSys_SyncDataCompleted);

            Disposed -= new EventHandler(FrmDeskList_Disposed);
        }

        /// <summary>
        /// Only a successful, final sync with a nonzero return code refreshes the title. That
        /// refresh also closes the window if its folder or tag no longer exists.
        /// </summary>
        void SyncDataSys_SyncDataCompleted(SyncDataHandleArgs arg)
        {
            if (arg.Success && arg.IsEnd && arg.ReturnCode != 0)
                InitTitle();
        }

        /// <summary>
        /// Ignored unless this window lists a tag. A delete always rechecks the title, which closes
        /// the window if its own tag is gone; the list is rebound only when the deleted tag is the
        /// one shown here.
        /// </summary>
        void TagSys_TagHandled(TagHandleArgs arg)
        {
            if (ThisConfig.ListParam.ListType != emThingListType.Tag) return; 
            if (arg.doType == emTagHandleType.Del)
            {
                InitTitle();
                if (arg.theTag.TagId.Equals(this.ThisConfig.ListParam.Factor))
                    InitList();
            }
            if (arg.doType == emTagHandleType.Edit)
                InitTitle();
        }
        /// <summary>
        /// 在本类控件中行为一致的Text属性
        /// </summary>
        public override string Text
        {
            // Returns empty and ignores writes until lblTitle exists. After that, the form's Text,
            // including the designer's own assignment, is stored in the label.
            get
            {
                if (lblTitle == null) return "";
                return lblTitle.Text;
            }
            set
            {
                if (lblTitle == null) return;
                lblTitle.Text = value;
            }
        }
        #region 准备列表数据 和设置窗体参数
        /// <summary>
        /// 构建桌面窗口
        /// </summary>
        private void InitWin()
        {
            // Stops before any list or geometry is set up when InitTitle has already closed the
            // window because its source is missing.
            if(!InitTitle()) return;

            frmThing = new FrmListThing();
            frmThing.IsInDesk = true;
            // A form that is not top-level can be parented inside panLs and docked to fill it like
            // an ordinary control.
            frmThing.TopLevel = false;
            frmThing.Size = panLs.Size;
            frmThing.Parent = panLs;
            frmThing.Dock = DockStyle.Fill;
            frmThing.ListChanged +=new EventHandler(frmThing_ListChanged);
            frmThing.Show();

            // Size is set before SetLocation because a window pushed against the right screen edge
            // is positioned using its Width.
            Size = new Size(ThisConfig.DeskWinProp.w, ThisConfig.DeskWinProp.h);
            SetLocation();
            //
            //颜色设置
            //
            BackColor = panTitle.BackColor = ThisConfig.DeskWinProp.backColor;


            new WinAPI().SetDeskWindow(Handle);
            // A window saved as hidden is created but not shown, and its list is not bound until
            // ShowNoActivate runs.
            if (!ThisConfig.DeskWinProp.hide)
                ShowNoActivate();
        }

        /// <summary>
        /// Shows the parameters the embedded list is displaying right now, which can differ from
        /// the saved ListParam.
        /// </summary>
        void frmThing_ListChanged(object sender, EventArgs e)
        {
            lblTitle.Text = frmThing.DisListParam.GetText(false);
        }

        /// <summary>
        /// Returns false only after removing this window from ConfigCenter and closing it, when its
        /// folder, tree root or tag no longer exists. Other list types skip the check, and a folder
        /// or tree with Factor "0" is accepted without a lookup.
        /// </summary>
        private bool InitTitle()
        {
            if (ThisConfig == null) return false;
            lblTitle.Text = ThisConfig.ListParam.GetText(false);

            #region 显示判断
            switch (ThisConfig.ListParam.ListType)
            {
                case emThingListType.Folder:
                case emThingListType.Tree:
                    if (ThisConfig.ListParam.Factor == "0") return true;
                    if (ThingSys.GetBase(ThisConfig.ListParam.Factor, "") == null)
                    {
                        ConfigCenter.DeskFrmLs.Remove(this);
                        DelDesk();
                        Close();
                        return false;
                    }
                    break;
                case emThingListType.Tag:
                    if (TagSys.GetFromCacheById(ThisConfig.ListParam.Factor) == null)
                    {
                        ConfigCenter.DeskFrmLs.Remove(this);
                        DelDesk();
                        Close();
                        return false;
                    }
                    break;
            }
            #endregion
            return true;
        }

        private void InitList()
        {
            if (ThisConfig == null) return;
            // The list receives Clone() of the saved parameters, never the config's own ListParam
            // instance.
            frmThing.BindData(this.ThisConfig.ListParam.Clone());
        }
        /// <summary>
        /// 设置窗体显示位置
        /// </summary>
        private void SetLocation()
        {
            // Uses the right edge of the last screen in AllScreens and limits y to 30 pixels above
            // the working area's height. For example, with screenRight 1920, Width 381 and a
            // working height of 1040, a saved position of (1930, 1200) becomes (1539, 1010).
            int screenRight = Screen.AllScreens[Screen.AllScreens.Length - 1].Bounds.Right;
            int workAreaDown = SystemInformation.WorkingArea.Height - 30;
            if (ThisConfig.DeskWinProp.x > screenRight-5)
            {
                Location = new System.Drawing.Point(screenRight - Width, ThisConfig.DeskWinProp.y > workAreaDown ? workAreaDown : ThisConfig.DeskWinProp.y);
            }
            else
                Location = new System.Drawing.Point(ThisConfig.DeskWinProp.x, ThisConfig.DeskWinProp.y > workAreaDown ? workAreaDown : ThisConfig.DeskWinProp.y);
        }

        /// <summary>
        /// 显示桌面窗口但不获取焦点
        /// </summary>
        public override void ShowNoActivate()
        {
            // 4 is SW_SHOWNOACTIVATE, so the window appears without taking focus. The list is
            // rebound every time the window is shown.
            WinAPI.ShowWindow(Handle, 4);
            InitList();
        }
        /// <summary>
        /// 获取桌面窗口的配置，用以保存
        /// </summary>
        /// <returns></returns>
        public override DeskWinConfig GetConfig()
        {
            // Writes the current geometry, visibility and colour into ThisConfig and returns that
            // same object, so calling it only for its side effect still updates the config.
            ThisConfig.DeskWinProp.x = Location.X;
            ThisConfig.DeskWinProp.y = Location.Y;
            ThisConfig.DeskWinProp.w = Size.Width;
            ThisConfig.DeskWinProp.h = Size.Height;
            ThisConfig.DeskWinProp.hide = !Visible;
            ThisConfig.DeskWinProp.backColor = BackColor;
            return ThisConfig;
        }
        #endregion

        #region UI方法

        private void panelMoveFrm1_MouseEnter(object sender, EventArgs e)
        {
            btnDel.Visible = btnSkin.Visible = true;
        }
        private void panelMoveFrm1_MouseLeave(object sender, EventArgs e)
        {
            // Moving from the title panel onto one of its buttons raises MouseLeave while the
            // pointer is still over the title, so the buttons stay visible. The form's own
            // MouseLeave also lands here.
            if (RectangleToScreen(panTitle.ClientRectangle).Contains(MousePosition)) return;
            btnDel.Visible = btnSkin.Visible = false;
        }

        private void btnSkin_Click(object sender, EventArgs e)
        {
            // The menu is created on first use and then reused, so the handler is attached only
            // once.
            if (_cmsSkin == null)
            {
                _cmsSkin = new CmsDeskWinSkin(true);
                _cmsSkin.ColorSelected += new EventHandler(_cmsSkin_ColorSelected);
            }
            _cmsSkin.Show(btnSkin, new Point(0, 15));
        }

        void _cmsSkin_ColorSelected(object sender, EventArgs e)
        {
            btnDel.Visible = btnSkin.Visible = false;
            // Changes only the form and title panel; the colour reaches the config when GetConfig
            // next reads BackColor.
            BackColor = panTitle.BackColor = _cmsSkin.CurrColor;
        }

        private void btnHide_Click(object sender, EventArgs e)
        {
            this.Hide();
            // Runs after Hide, so Visible is already false and hide is saved as true.
            GetConfig();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (MessageBoxMy.MsgBoxMy(this, "确定删除此桌面窗口？删除后您可以在主窗口再添加") != DialogResult.OK) return;

            // Close raises FormClosing with UserClosing while isAppClose is still false, and that
            // is what runs DelDesk.
            Close();
        }
        /// <summary>
        /// 删除此桌面窗口
        /// </summary>
        private void DelDesk()
        {
            // Removes the form that ConfigCenter matches to this config, then the config itself.
            // Assigning DeskWinsConfig to itself runs its setter again with the shortened list.
            FrmDesk frmDesk = new ConfigCenter().FindDeskWin(ThisConfig);
            ConfigCenter.DeskFrmLs.Remove(frmDesk);
            ConfigCenter.DeskWinsConfig.Remove(ThisConfig);
            ConfigCenter.DeskWinsConfig = ConfigCenter.DeskWinsConfig;
        }
        /// <summary>
        /// 窗口关闭，当它不是程序关闭且非以程序化方式关闭，视为删除
        /// </summary>
        private void FrmDeskList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Windows shut through CloseInApp, or closed for any reason other than UserClosing,
            // keep their config.
            if (e.CloseReason == CloseReason.UserClosing && !this.isAppClose)
                DelDesk();
        }

        private void FrmDesk_Activated(object sender, EventArgs e)
        {
            new ConfigCenter().SetDeskWinLast(this);
        }
        /// <summary>
        /// 显示状态改变、移动或改变大小后，关闭菜单窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDeskList_VisibleChanged(object sender, EventArgs e)
        {
            // Also wired to LocationChanged and SizeChanged, so any move or resize closes an open
            // popup in the embedded list.
            if (frmThing != null) frmThing.ClosePopup();
        }
        /// <summary>
        /// 刷新周期到了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void WUIConfig_OnRefreshLoopsTime(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Hidden windows skip the periodic refresh. DoEvents lets pending messages run
                // before the list is rebound.
                Application.DoEvents();
                InitList();
            }
        }
        /// <summary>
        /// 不允许移到屏幕工作区之外
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDesk_Move(object sender, EventArgs e)
        {
            int screenHeight = SystemInformation.WorkingArea.Height;
            int y = Location.Y;
            // Limits only y, to the range from 0 to 30 pixels above the working area's height; x
            // is not limited. Setting Location raises Move again, but the corrected value passes
            // both tests.
            if (y < 0)
                Location = new Point(Location.X, 0);
            if (y > screenHeight - 30)
                Location = new Point(Location.X, screenHeight - 30);
        }

        private void FrmDesk_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // KeyPreview is on, so Escape reaches the form first. It closes the list's popup
                // when the list reports it cannot close by Escape, and otherwise hides the window
                // as the hide button does.
                if (!frmThing.CanCloseByEsc)
                {
                    this.frmThing.ClosePopup();
                    return;
                }
                btnHide_Click(null, EventArgs.Empty);
                return;
            }
            // Ctrl+Q exits the whole program through the main form, not just this window.
            if (e.KeyCode == Keys.Q && e.Control)
            {
                ConfigCenter.MainForm.Exit();
                return;
            }
        }

        private void btnReload_Click(object sender, EventArgs e)
        {
            InitList();
        }

        #endregion
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Panel panel1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDeskList));
            this.panLs = new System.Windows.Forms.Panel();
            this.panTitle = new Selvetix.dorviRo.WinPc.WinUI.Controls.PanelMoveFrm();
            this.btnReload = new System.Windows.Forms.Button();
            this.btnSkin = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnHide = new System.Windows.Forms.Button();
            this.lblTitle = new Selvetix.dorviRo.WinPc.WinUI.Controls.LabalMoveFrm();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            panel1 = new System.Windows.Forms.Panel();
            panel1.SuspendLayout();
            this.panTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.White;
            panel1.Controls.Add(this.panLs);
            panel1.Controls.Add(this.panTitle);
            panel1.Cursor = System.Windows.Forms.Cursors.Default;
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(2, 2);
            panel1.Margin = new System.Windows.Forms.Padding(4);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(377, 470);
            panel1.TabIndex = 4;
            // 
            // panLs
            // 
            this.panLs.BackColor = System.Drawing.Color.White;
            this.panLs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panLs.Location = new System.Drawing.Point(0, 28);
            this.panLs.Margin = new System.Windows.Forms.Padding(4);
            this.panLs.Name = "panLs";
            this.panLs.Size = new System.Drawing.Size(377, 442);
            this.panLs.TabIndex = 0;
            // 
            // panTitle
            // 
            this.panTitle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panTitle.Controls.Add(this.btnReload);
            this.panTitle.Controls.Add(this.btnSkin);
            this.panTitle.Controls.Add(this.btnDel);
            this.panTitle.Controls.Add(this.btnHide);
            this.panTitle.Controls.Add(this.lblTitle);
            this.panTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTitle.Location = new System.Drawing.Point(0, 0);
            this.panTitle.Margin = new System.Windows.Forms.Padding(4);
            this.panTitle.Name = "panTitle";
            this.panTitle.Size = new System.Drawing.Size(377, 28);
            this.panTitle.TabIndex = 10;
            this.panTitle.MouseEnter += new System.EventHandler(this.panelMoveFrm1_MouseEnter);
            this.panTitle.MouseLeave += new System.EventHandler(this.panelMoveFrm1_MouseLeave);
            // 
            // btnReload
            // 
            this.btnReload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnReload.FlatAppearance.BorderSize = 0;
            this.btnReload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReload.Image = ((System.Drawing.Image)(resources.GetObject("btnReload.Image")));
            this.btnReload.Location = new System.Drawing.Point(319, 0);
            this.btnReload.Margin = new System.Windows.Forms.Padding(4);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(25, 25);
            this.btnReload.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btnReload, "刷新");
            this.btnReload.UseVisualStyleBackColor = true;
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // btnSkin
            // 
            this.btnSkin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSkin.FlatAppearance.BorderSize = 0;
            this.btnSkin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSkin.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.skin;
            this.btnSkin.Location = new System.Drawing.Point(252, 0);
            this.btnSkin.Margin = new System.Windows.Forms.Padding(4);
            this.btnSkin.Name = "btnSkin";
            this.btnSkin.Size = new System.Drawing.Size(25, 25);
            this.btnSkin.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnSkin, "设置皮肤");
            this.btnSkin.UseVisualStyleBackColor = true;
            this.btnSkin.Visible = false;
            this.btnSkin.Click += new System.EventHandler(this.btnSkin_Click);
            // 
            // btnDel
            // 
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel.FlatAppearance.BorderSize = 0;
            this.btnDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDel.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.x;
            this.btnDel.Location = new System.Drawing.Point(287, 0);
            this.btnDel.Margin = new System.Windows.Forms.Padding(4);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(25, 25);
            this.btnDel.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnDel, "删除此快捷窗口");
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Visible = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnHide
            // 
            this.btnHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHide.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnHide.FlatAppearance.BorderSize = 0;
            this.btnHide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHide.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.min;
            this.btnHide.Location = new System.Drawing.Point(349, 0);
            this.btnHide.Margin = new System.Windows.Forms.Padding(4);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(25, 25);
            this.btnHide.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnHide, "隐藏此快捷窗口");
            this.btnHide.UseVisualStyleBackColor = true;
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(4, 4);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(246, 20);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Title";
            this.toolTip1.SetToolTip(this.lblTitle, "点击刷新");
            this.toolTip1.ShowAlways = true;
            // 
            // FrmDeskList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.LightGray;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(381, 474);
            this.ControlBox = false;
            this.Controls.Add(panel1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(188, 250);
            this.Name = "FrmDeskList";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmDesk";
            this.Activated += new System.EventHandler(this.FrmDesk_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDeskList_FormClosing);
            this.LocationChanged += new System.EventHandler(this.FrmDeskList_VisibleChanged);
            this.SizeChanged += new System.EventHandler(this.FrmDeskList_VisibleChanged);
            this.VisibleChanged += new System.EventHandler(this.FrmDeskList_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDesk_KeyDown);
            this.MouseLeave += new System.EventHandler(this.panelMoveFrm1_MouseLeave);
            this.Move += new System.EventHandler(this.FrmDesk_Move);
            panel1.ResumeLayout(false);
            this.panTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
