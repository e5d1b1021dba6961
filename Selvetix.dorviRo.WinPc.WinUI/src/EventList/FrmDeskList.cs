/*
 * A borderless desktop window that shows one configured event list (by tag, date, search, all
 * events or overdue) from a DeskWinConfig. The constructor applies the saved title, size, position
 * and colour, then subscribes to tag changes and loop-refresh notifications; these are removed
 * again on Disposed. Each ShowNoActivate reloads the list, and GetConfig writes the current
 * geometry back into the same config object. A user close removes both the window and its config
 * from WUIConfig. A tag window whose tag has left the cache closes itself.
 */
using System;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Entity;
using System.Drawing;

namespace Selvetix.dorviRo.WinPc.WinUI.EventList
{
    public sealed partial class FrmDeskList : FrmDesk
    {
        /// <summary>
        /// The constructor returns before wiring handlers in design mode. With a null config, the
        /// window stays empty and unsubscribed.
        /// </summary>
        public FrmDeskList(DeskWinConfig config):base(config)
        {
            InitializeComponent();
            if (DesignMode) return;

            Disposed += FrmDeskList_Disposed;
            Padding = new Padding(2);
            ThisConfig = config;
            if (ThisConfig == null) return;
            InitWin();
            TagSys.TagHandled += new TagHandler(TagSys_TagHandled);
            WUIConfig.OnRefreshLoopsTime += new EventHandler(WUIConfig_OnRefreshLoopsTime);
        }

        void FrmDeskList_Disposed(object sender, EventArgs e)
        {
            // A new delegate with the same target and method compares equal, so this removes the
            // handler added in the constructor.
            TagSys.TagHandled -= new TagHandler(TagSys_TagHandled);
            WUIConfig.OnRefreshLoopsTime -= new EventHandler(WUIConfig_OnRefreshLoopsTime);
            Disposed -= FrmDeskList_Disposed;
        }

        /// <summary>
        /// Only tag lists react. A rename refreshes the title. A deletion refreshes the title,
        /// which closes the window if the tag is gone, and reloads the list when the deleted tag is
        /// the add box's default tag.
        /// </summary>
        void TagSys_TagHandled(TagHandleArgs arg)
        {
            if (ThisConfig.ListParam.ListType != emEventListType.Tag)
                return;
            switch (arg.doType)
            {
                case emTagHandleType.Edit:
                    InitTitle();
                    break;
                case emTagHandleType.Del:
                    InitTitle();
                    if(arg.theTag.Equals( txtEvent.DefTag) )
                        InitLs( emEventListType.Tag);
                    break;
            }
        }

        /// <summary>
        /// 设置标题
        /// </summary>
        public override string Text
        {
            // lblTitle is null until InitializeComponent creates it, so before then reads return
            // empty and writes are dropped.
            get { return lblTitle == null? "" :lblTitle.Text; }
            set
            {
                if (lblTitle == null)
                    return;
                lblTitle.Text = value;
            }
        }

        private void InitWin()
        {
            // The title check runs first because it may close the window. Nothing else is applied
            // to a window that is going away.
            if (!InitTitle())
                return;
            Size = new Size(ThisConfig.DeskWinProp.w, ThisConfig.DeskWinProp.h);
            SetLocation();
            BackColor = panTitle.BackColor = ThisConfig.DeskWinProp.backColor;
            ucEventLs.DisOrderParam = ThisConfig.OrderParam;
            // The window handle is created here if needed, so this must run after the form is set
            // up.
            new WinAPI().SetDeskWindow(Handle);
            if (!ThisConfig.DeskWinProp.hide)
                ShowNoActivate();
        }
        /// <summary>
        /// Returns false when there is no config, or when a tag list's tag is missing. In the tag
        /// case, the user is told, the config is removed and the window closes. Lists that are not
        /// tied to one place for new events hide the add box.
        /// </summary>
        private bool InitTitle()
        {
            if (ThisConfig == null)
                return false;
            lblTitle.Text = ThisConfig.ListParam.GetText(false);
            switch (ThisConfig.ListParam.ListType)
            {
                case emEventListType.Search:
                case emEventListType.AllEvent:
                case emEventListType.OutTime:
                case emEventListType.ExpSearch:
                    txtEvent.Visible = false;
                    break;
                case emEventListType.Tag:
                    if (notHaveTag(TagSys.GetFromCacheById(ThisConfig.ListParam.Factor)))
                    {
                        MessageBoxMy.WinMsg(this, "此列表已不存在，将删除此桌面窗口", MessageBoxIcon.Asterisk);
                        DelDesk();
                        Close();
                        return false;
                    }
                    break;
            }
            return true;
        }

        private void InitList()
        {
            if (ThisConfig == null)
                return;
            switch (ThisConfig.ListParam.ListType)
            {
                case emEventListType.Date:
                    // A date factor has the form "start~end". Its first part becomes the default
                    // start date for events added here; a part that cannot be parsed throws.
                    string[] ts = ThisConfig.ListParam.Factor.Split('~');
                    DateTime from = DateTime.Parse(ts[0]).Date;
                    InitLs(emEventListType.Date);
                    txtEvent.DefDTStart = from;
                    break;
                case emEventListType.Tag:
                case emEventListType.Search:
                case emEventListType.OutTime:
                case emEventListType.AllEvent:
                case emEventListType.ExpSearch:
                    InitLs(ThisConfig.ListParam.ListType);
                    break;
            }
        }

        private void InitLs( emEventListType t)
        {
            panLs.Visible = true;
            panLs.Dock = DockStyle.Fill;
            if (t == emEventListType.Tag)
            {
                // A missing tag closes the window through notHaveTag, so the list parameter is
                // never assigned.
                Tag id = TagSys.GetFromCacheById(ThisConfig.ListParam.Factor);
                if (notHaveTag(id))
                    return;
                txtEvent.DefTag = id;
            }
            ucEventLs.DisListParam = ThisConfig.ListParam;
        }
        /// <summary>
        /// 设置屏幕位置，将超出桌面的位置设在桌面内
        /// </summary>
        private void SetLocation()
        {
            //此屏幕
            int scrWidth;
            // The right edge of the last entry in AllScreens is used as the rightmost limit. A
            // saved x within 5 px of it or beyond is pulled back so the window ends there. For
            // example, with a 1920 limit and a width of 230, x 1918 becomes 1690.
            Screen[] scrs = Screen.AllScreens;
            scrWidth = scrs[scrs.Length - 1].Bounds.Right;
            // y is kept at least 30 px above the bottom of the working area.
            int btmY = SystemInformation.WorkingArea.Height - 30;

            if (ThisConfig.DeskWinProp.x > scrWidth - 5)
            {
                Location = new Point(scrWidth - Width,  ThisConfig.DeskWinProp.y > btmY ? btmY :
                     ThisConfig.DeskWinProp.y);
                return;
            }

            Location = new Point(ThisConfig.DeskWinProp.x,  ThisConfig.DeskWinProp.y > btmY ? btmY :
                 ThisConfig.DeskWinProp.y);
        }
        /// <returns>真为没有</returns>
        private bool notHaveTag(Selvetix.dorviRo.WinPc.Entity.Tag t)
        {
            //先判断是否有指定的参数
            if (t == null)
            {
                // Returns true when the tag is missing, after dropping this window from DeskFrmLs
                // and closing it.
                WUIConfig.DeskFrmLs.Remove(this);
                Close();
                return true;
            }
            return false;
        }

        public override void ShowNoActivate()
        {
            // 4 is SW_SHOWNOACTIVATE, so the window appears without taking focus. The list is then
            // rebuilt on every show.
            WinAPI.ShowWindow(Handle, 4);
            InitList();
        }
        public override DeskWinConfig GetConfig()
        {
            // Overwrites and returns the live config object, not a copy, so callers save the
            // current state.
            ThisConfig.DeskWinProp.x = Location.X;
            ThisConfig.DeskWinProp.y = Location.Y;
            ThisConfig.DeskWinProp.w = Size.Width;
            ThisConfig.DeskWinProp.h = Size.Height;
            ThisConfig.DeskWinProp.hide = !Visible;
            ThisConfig.DeskWinProp.backColor = this.BackColor;
            ThisConfig.OrderParam = ucEventLs.DisOrderParam;
            return ThisConfig;
        }

        #region 事件处理
        private void panelMoveFrm1_MouseEnter(object sender, EventArgs e)
        {
            btnDel.Visible = btnSkin.Visible = true;
        }

        private void panelMoveFrm1_MouseLeave(object sender, EventArgs e)
        {
            // MouseLeave also fires when the cursor moves onto a child button, so the buttons are
            // hidden only when the cursor is really outside the title bar.
            if (!RectangleToScreen(panTitle.ClientRectangle).Contains(Control.MousePosition))
            {
                btnDel.Visible = btnSkin.Visible = false;
            }
        }

        private void btnSkin_Click(object sender, EventArgs e)
        {
            // The skin menu is built on first use, and its handler is attached only once.
            if (_cmsSkin == null)
            {
                _cmsSkin = new CmsDeskWinSkin();
                _cmsSkin.ColorSelected += new EventHandler(_cmsSkin_ColorSelected);
            }
            _cmsSkin.Show(btnSkin, new Point(0, 15));
        }

        private void _cmsSkin_ColorSelected(object sender, EventArgs e)
        {
            btnDel.Visible = btnSkin.Visible = false;
            BackColor = panTitle.BackColor = _cmsSkin.CurrColor;
        }

        private void txtEvent_BtnClick(object sender, EventArgs e)
        {
            txtEvent.OpenAddFrm();
        }

        private void btnHide_Click(object sender, EventArgs e)
        {
            txtEvent.ClosePopup();
            Hide();
            // The config is saved after Hide so that hide is recorded as true.
            GetConfig();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (MessageBoxMy.MsgBoxMy(this, "确定删除此桌面窗口？删除后您可以在主窗口再添加") != DialogResult.OK)
            {
                return;
            }
            // Close raises FormClosing with UserClosing, which deletes this window's config.
            Close();
        }

        /// <summary>
        /// 删除快捷窗口
        /// </summary>
        private void DelDesk()
        {
            // Assigning DeskWinsConfig to itself makes its setter run after the removal.
            FrmDesk f = new WUIConfig().FindDeskWin(ThisConfig);
            WUIConfig.DeskFrmLs.Remove(f);
            WUIConfig.DeskWinsConfig.Remove(ThisConfig);
            WUIConfig.DeskWinsConfig = WUIConfig.DeskWinsConfig;
        }

        private void FrmDeskList_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseReason r = e.CloseReason;
            // During application shutdown, isAppClose keeps the config, so the window comes back
            // next time.
            if (r == CloseReason.UserClosing && !isAppClose)
            {
                DelDesk();
            }
            ucEventLs.ClosePopup();
        }
        private void FrmDesk_Activated(object sender, EventArgs e)
        {
            new WUIConfig().SetDeskWinLast(this);
        }

        void WUIConfig_OnRefreshLoopsTime(object sender, EventArgs e)
        {
            if (Visible)
            {
                // Pending messages are processed before the list of a visible window is rebuilt.
                // Hidden windows wait until ShowNoActivate.
                Application.DoEvents();
                InitList();
            }
        }

        private void FrmDesk_Move(object sender, EventArgs e)
        {
            // Keeps the top edge between 0 and 30 px above the bottom of the working area. Setting
            // Location raises Move again, but the new y is already in range.
            int bottom = SystemInformation.WorkingArea.Height;
            int y = Location.Y;
            if (y < 0)
            {
                Location = new Point(Location.X, 0);
            }
            if (y > bottom - 30)
            {
                Location = new Point(Location.X, bottom - 30);
            }
        }



        private void FrmDesk_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape does nothing while the add box popup is open. Otherwise it closes the list's
            // context menu if shown, or else hides the window the same way the hide button does.
            if (e.KeyCode == Keys.Escape && !txtEvent.IsPopupOpen)
            {
                if (txtEvent.IsPopupOpen)
                {
                    txtEvent.ClosePopup();
                    return;
                }
                if (ucEventLs.CmsMainVisible)
                {
                    ucEventLs.CloseCmsMain();
                    return;
                }
                btnHide_Click(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This handler is wired to LocationChanged, SizeChanged and VisibleChanged, so popups
        /// close whenever the window moves, resizes, shows or hides.
        /// </summary>
        private void FrmDeskList_VisibleChanged(object sender, EventArgs e)
        {
            ucEventLs.ClosePopup();
            txtEvent.ClosePopup();
        }

        private void FrmDeskList_Deactivate(object sender, EventArgs e)
        {
            ucEventLs.MouseInDisPopRect = false;
        }
        #endregion

    }
}
