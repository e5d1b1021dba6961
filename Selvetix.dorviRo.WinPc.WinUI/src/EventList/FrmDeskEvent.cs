/*
 * Shows one event as a borderless desktop note window and keeps it in step with the rest of the
 * program. The constructor checks the config, builds the controls, positions and shows the window,
 * and subscribes to static event, tag and sync notifications. LoadEvent fills the title, tags and
 * remark from a fresh copy of the event, and the notification handlers call it again. Save
 * compares the edits against that copy through IsChange and hands them to EventSys; it runs from
 * the save button or, with auto-save checked, when the window loses focus. GetConfig writes
 * position, size, visibility and colour back into ThisConfig.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Events;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Tags;

namespace Selvetix.dorviRo.WinPc.WinUI.EventList
{
    /// <summary>
    /// 桌面窗口 事务
    /// </summary>
    public sealed partial class FrmDeskEvent : FrmDesk
    {
        /// <summary>
        /// Created on the first skin click and reused after that.
        /// </summary>
        CmsDeskWinSkin _cmsSkin;
        /// <summary>
        /// Set true by Activated and false by Deactivate. Tag and sync notifications reload only
        /// while it is false, so text the user is typing is not replaced.
        /// </summary>
        bool isActivate;
        /// <summary>
        /// 主窗口 列表显示的 事务 旧对象
        /// 用于更新
        /// </summary>
        Event _oldEvent;

        /// <summary>
        /// Starts true so the first Deactivate skips auto-save and clears the flag. btnDel_Click
        /// also holds it true while the confirmation box is open.
        /// </summary>
        bool isInitOrClose = true;
        /// <summary>
        /// 桌面小窗口
        /// </summary>
        public FrmDeskEvent(DeskWinConfig config)
            : base(config)
        {
            if (ThisConfig == null)
                return;

            // Only event-type desk configs are accepted; any other list type throws.
            if (config.ListParam.ListType != emEventListType.Event)
                throw new Exception("desk windows type error! must is event");

            InitializeComponent();
            this.Padding = new Padding(2);
            ThisConfig = config;
            InitWin();

            // These are static events; Dispose removes the handlers. Without that, a disposed form
            // would still be referenced and reloaded.
            EventSys.EventHandled += new TtEventHandler(EventSys_EventHandled);
            TagSys.TagHandled += new TagHandler(TagSys_TagHandled);
            SyncDataSys.SyncDataCompleted += new SyncDataHandler(SyncDataSys_SyncDataCompleted);
        }

        protected override void Dispose(bool disposing)
        {
            // A new delegate with the same target and method compares equal, so this removes the
            // handler added in the constructor.
            EventSys.EventHandled -= new TtEventHandler(EventSys_EventHandled);
            TagSys.TagHandled -= new TagHandler(TagSys_TagHandled);
            SyncDataSys.SyncDataCompleted -= new SyncDataHandler(SyncDataSys_SyncDataCompleted);
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void TagSys_TagHandled(TagHandleArgs arg)
        {
            switch (arg.doType)
            {
                case emTagHandleType.addTag:
                case emTagHandleType.delTag:
                case emTagHandleType.updateTag:
                    if (!isActivate)
                        LoadEvent(_oldEvent);
                    break;
            }
        }

        void SyncDataSys_SyncDataCompleted(SyncDataHandleArgs arg)
        {
            if (!arg.Success)
                return;
            if (!isActivate)
                LoadEvent(_oldEvent);
        }

        void EventSys_EventHandled(TtEventHandleArgs arg)
        {
            // A notification for an event with a different UId or Rid is ignored. One with a null
            // theEvent falls through to the type check.
            if (arg.theEvent != null)
            {
                if (arg.theEvent.UId != _oldEvent.UId ||
                    arg.theEvent.Rid != _oldEvent.Rid)
                    return;
            }
            // These handle types never reload. Every other type reloads even while the window is
            // active.
            switch (arg.handleType)
            {
                case emEventHandleType.EditLevel:
                case emEventHandleType.StageComplete:
                case emEventHandleType.StageDel:
                case emEventHandleType.StageEdit:
                case emEventHandleType.DocAdd:
                    return;
            }
            LoadEvent(_oldEvent);
        }

        /// <summary>
        /// 初始桌面小窗口
        /// </summary>
        void InitWin()
        {
            this.Size = new Size(ThisConfig.DeskWinProp.w, ThisConfig.DeskWinProp.h);

            SetLocation();
            this.BackColor = ThisConfig.DeskWinProp.backColor;
            new WinAPI().SetDeskWindow(this.Handle);
            // A window saved as hidden stays hidden and loads nothing until ShowNoActivate is
            // called.
            if (!ThisConfig.DeskWinProp.hide)
              this.ShowNoActivate();


        }

        /// <summary>
        /// Clamps the saved position: x to the right edge of the last entry in Screen.AllScreens, y
        /// to the working-area height minus 30. For example, with a right edge of 1920, a height of
        /// 1040 and a width of 502, a saved position of (1950, 1200) becomes (1418, 1010).
        /// </summary>
        void SetLocation()
        {
            int screenWidth, screenHeight;
            Rectangle r = Screen.AllScreens[Screen.AllScreens.Length - 1].Bounds;
            screenWidth = r.Right;
            screenHeight = SystemInformation.WorkingArea.Height - 30;
            if (ThisConfig.DeskWinProp.x > screenWidth - 5)
                this.Location = new System.Drawing.Point(screenWidth - this.Width,
                    ThisConfig.DeskWinProp.y > screenHeight ? screenHeight : ThisConfig.DeskWinProp.y);
            else
                this.Location = new System.Drawing.Point(ThisConfig.DeskWinProp.x,
                    ThisConfig.DeskWinProp.y > screenHeight ? screenHeight : ThisConfig.DeskWinProp.y);
        }

        /// <summary>
        /// 重载 获取配置信息
        /// </summary>
        public override DeskWinConfig GetConfig()
        {
            // Updates the shared ThisConfig object in place and returns it.
            ThisConfig.DeskWinProp.x = this.Location.X;
            ThisConfig.DeskWinProp.y = this.Location.Y;
            ThisConfig.DeskWinProp.w = this.Size.Width;
            ThisConfig.DeskWinProp.h = this.Size.Height;
            ThisConfig.DeskWinProp.hide = !this.Visible;
            ThisConfig.DeskWinProp.backColor = this.BackColor;
            return ThisConfig;
        }

        /// <summary>
        /// 重载此方法使原事件列表能更新
        /// </summary>
        public override void ShowNoActivate()
        {
            WinAPI.ShowWindow(this.Handle, 4);
            // Each show reloads the HTML editor and re-resolves the event from the config.
            htmEvent.Load();
            LoadEvent(null);
        }



        private void panelMoveFrm1_MouseEnter(object sender, EventArgs e)
        {
            btnDel.Visible = btnSkin.Visible = true;
        }

        private void panelMoveFrm1_MouseLeave(object sender, EventArgs e)
        {
            // MouseLeave also fires when the cursor moves onto a child button. The buttons are
            // hidden only when the cursor is outside the title panel's area.
            if (!this.RectangleToScreen(panTitle.ClientRectangle).Contains(Control.MousePosition))
            {
                btnDel.Visible = btnSkin.Visible = false;
            }
        }

        private void btnSkin_Click(object sender, EventArgs e)
        {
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
            // The colour is persisted only when GetConfig later reads BackColor.
            this.BackColor = _cmsSkin.CurrColor;
        }

        private void btnHide_Click(object sender, EventArgs e)
        {
            this.Hide();
            // Called after Hide so the saved hide flag is true.
            this.GetConfig();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            isInitOrClose = true;
            if (MessageBoxMy.MsgBoxMy(this, "确定删除此桌面窗口？删除后您可以在主窗口再添加") != DialogResult.OK)
            {
                isInitOrClose = false;
                return;
            }
            isInitOrClose = false;
            this.Close();
        }

        private void FrmDeskEvent_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseReason closeReason = e.CloseReason;
            switch (closeReason)
            {
                case CloseReason.UserClosing:
                    // Close() calls from btnDel_Click and LoadEvent arrive here as UserClosing.
                    // When isAppClose is false, they remove this window's config; other close
                    // reasons keep it.
                    if (!isAppClose)//非退出程序 是由于删除才关闭窗口的
                        DelThisDeskWin();
                    break;
            }
        }

        private void FrmDesk_Activated(object sender, EventArgs e)
        {
            isActivate = true;
            new WUIConfig().SetDeskWinLast(this);
        }


        private void FrmDesk_Move(object sender, EventArgs e)
        {
            // Keeps y between 0 and the working-area height minus 30; for a height of 1040, y =
            // 1100 becomes 1010. Setting Location raises Move again, but the clamped value passes
            // both checks, so this does not loop.
            int screenHeight = SystemInformation.WorkingArea.Height;
            {
                System.Drawing.Point p = this.Location;
                int y = p.Y;
                if (y < 0)
                    this.Location = new System.Drawing.Point(this.Location.X, 0);

                if (y > screenHeight - 30)
                    this.Location = new System.Drawing.Point(this.Location.X, screenHeight - 30);
            }
        }

        private void FrmDesk_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape hides the window only when neither popup is open.
            if (e.KeyCode == Keys.Escape)
                if (txtEvent.IsPopupOpen == false && ucTags.PopupVisible == false)
                    this.btnHide_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// 当 ev 不为null时表示已由Event系统处理，没有则自己从系统缓存中获取[窗口初始时或客户端同步后调用此方法]
        /// </summary>
        /// <param name="ev"></param>
        void LoadEvent(Event ev)
        {
            // Factor holds the lookup keys as comma-separated parts; "a,b" gives GetBase("a",
            // "b"). With fewer than two parts, nothing is loaded and the fields keep their values.
            if (ev == null)
            {
                string[] lsStr = ThisConfig.ListParam.Factor.Split(',');
                if (lsStr.Length < 2)
                    return;
                ev = EventSys.GetBase(lsStr[0], lsStr[1]);
            }
            // A null result means the event is gone. The message and Close then also remove this
            // window's config through FormClosing.
            _oldEvent = new EventSys().Get(ev);
            if (_oldEvent == null)
            {
                MessageBoxMy.WinMsg(this, "此事务已不存在，将删除此桌面窗口", MessageBoxIcon.Information);
                this.Close();
                return;
            }

            // A null TagList leaves the previously shown tag names in place.
            if (_oldEvent.TagList != null)
            {
                List<string> names = new List<string>();
                foreach (Tag tag in _oldEvent.TagList)
                {
                    names.Add(tag.FullName);
                }
                ucTags.TagsName = names;
            }


            this.txtEvent.Text = this.Text = _oldEvent.Title;
            this.htmEvent.Html = _oldEvent.Remark;

        }

        private void DelThisDeskWin()
        {
            FrmDesk f = new WUIConfig().FindDeskWin(this.ThisConfig);
            WUIConfig.DeskFrmLs.Remove(f);

            WUIConfig.DeskWinsConfig.Remove(this.ThisConfig);
            WUIConfig.DeskWinsConfig = WUIConfig.DeskWinsConfig;//用于记录此桌面窗口配置文档被删除信息
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// 保存标题 标签 和备注
        /// </summary>
        void Save()
        {
            // With no changes, nothing is sent and no message is shown.
            if (!IsChange())
                return;
            // The title text is parsed into an event; a null result or an empty title stops the
            // save and returns focus to the box.
            Event ev = new EventTextParse().Parse(txtEvent.Text);
            if (ev == null || ev.Title == string.Empty)
            {
                WUITool.DisFrmMsg("请填写标题", this);
                txtEvent.Focus();
                return;
            }

            // newEv carries only the remark and the tags. Its TagList stays null when the tag box
            // has no names.
            Event newEv = new Event();
            newEv.Remark = htmEvent.Html.Trim();
            if (ucTags.TagsName != null)
            {
                newEv.TagList = new List<Tag>();
                foreach (string tagName in ucTags.TagsName)
                {
                    newEv.TagList.Add(new Tag("", tagName));
                }
            }


            bool r = new EventSys().EditTitleRemarkAndTags(_oldEvent, newEv, ev);
            if (!r)
            {
                WUITool.DisFrmMsg("保存失败", this);
                return;
            }
            WUITool.DisFrmMsg("保存成功", this);
        }

        /// <summary>
        /// 是否有修改
        /// </summary>
        /// <returns></returns>
        bool IsChange()
        {
            if (_oldEvent == null)
                return false;

            if (txtEvent.Text.Trim() != _oldEvent.Title)
                return true;

            if (htmEvent.Html.Trim() != _oldEvent.Remark)
                return true;



            // Tags are compared as comma-joined names, so order matters. Old tags A,B give "A,B,",
            // which trims to "A,B"; new names B,A give "B,A", which counts as a change.
            string newTags = ucTags.TagsName == null ? "" : string.Join(",", ucTags.TagsName.ToArray());
            StringBuilder sbOldTags = new StringBuilder();
            foreach (Tag tag in _oldEvent.TagList ?? new List<Tag>())
            {
                sbOldTags.Append(tag.FullName + ",");
            }

            string oldTags = sbOldTags.Length < 2 ? "" : sbOldTags.ToString().Substring(0, sbOldTags.Length - 1);

            if (!newTags.Equals(oldTags))
                return true;

            return false;
        }

        private void FrmDeskEvent_Deactivate(object sender, EventArgs e)
        {
            // While the tag popup is open, deactivation is ignored entirely: isActivate stays true
            // and nothing is saved.
            if (ucTags.PopupVisible)
                return;
            isActivate = false;
            // Skips the first deactivation after start-up and any deactivation during the delete
            // confirmation.
            if (this.isInitOrClose)
            {
                this.isInitOrClose = false;
                return;
            }

            if (chkAutoSave.Checked)
                Save();
        }

        private void txtEvent_BtnClick(object sender, EventArgs e)
        {
            new FrmEdit(this._oldEvent, emEventDoRange.OnlyEdit, this).Show();
        }

        /// <summary>
        /// Shared by all four title buttons for the hover highlight; btnSave_MouseLeave restores
        /// the transparent background.
        /// </summary>
        private void btnSave_MouseHover(object sender, EventArgs e)
        {
            Control con = sender as Control;
            if (con == null)
                return;
            con.BackColor = System.Drawing.Color.LightGray;
        }

        private void btnSave_MouseLeave(object sender, EventArgs e)
        {
            Control con = sender as Control;
            if (con == null)
                return;
            con.BackColor = System.Drawing.Color.Transparent;
        }
    }
}
