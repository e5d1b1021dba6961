/*
 * Borderless desk window that shows one thing's title and HTML body and lets the user edit them in
 * place. The constructor sizes and places the window from its DeskWinConfig, then shows it without
 * activation, which loads the editor and binds the thing through ThingSys.GetBase into _oldThing.
 * Edits are saved when the window deactivates, every minute while it has focus, on Ctrl+S and from
 * the save button; each save that stores a change starts a background annex update. Handlers for
 * thing, tag and sync events reload the content from storage. Hiding, skin colour and geometry go
 * back into the config through GetConfig, and a user close removes the window and its config from
 * ConfigCenter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;


using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Annex;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    public sealed partial class FrmDeskThing : FrmDesk
    {
        #region 变量
        /// <summary>
        /// Created on the first skin click and kept, so the ColorSelected handler is attached only
        /// once.
        /// </summary>
        private CmsDeskWinSkin _cmsSkin = null;
        /// <summary>
        /// Runs Save(false) every 60 seconds; started on Enter, stopped on Deactivate, disposed on
        /// FormClosing.
        /// </summary>
        private System.Windows.Forms.Timer tmAutoSave = new System.Windows.Forms.Timer();
        /// <summary>
        /// True between Activated and Deactivate; while it is true, tag and sync events do not
        /// reload, so text being typed is not replaced by stored content.
        /// </summary>
        private bool isActivate = false;
        /// <summary>
        /// Starts true so the first Deactivate skips saving; btnDel_Click sets it again while its
        /// confirmation box is open.
        /// </summary>
        private bool isInitOrClose = true;
        /// <summary>
        /// The thing bound to the window; IsChange compares against it, Save writes the new title
        /// and body into it, and event filtering matches its ThingId and RecurId.
        /// </summary>
        private Entity.Thing _oldThing = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="config"></param>
        public FrmDeskThing(DeskWinConfig config)
            : base(config)
        {
            if (ThisConfig == null) return;

            // Only thing-type list configs are accepted; any other type throws before any control
            // is created.
            if (config.ListParam.ListType != emThingListType.Thing)
                throw new Exception("desk windows type error! must is event");

            InitializeComponent();
            this.Padding = new System.Windows.Forms.Padding(2);
            ThisConfig = config;
            InitWin();
            tmAutoSave.Interval = 60 * 1000;
            tmAutoSave.Tag = "autoSaveDesk";
            tmAutoSave.Tick += new EventHandler(OnAutoSaveTick);
            //绑定记事事件
            this.txtEvent.AutoPopupEnable = false;
            // These three events are static, so Dispose must remove the same handlers or the
            // closed form stays referenced and keeps being called.
            ThingSys.EventHandled += new TtThingHandler(EventSys_EventHandled);
            TagSys.TagHandled += new TagHandler(TagSys_TagHandled);
            SyncDataSys.SyncDataCompleted += new SyncDataHandler(SyncDataSys_SyncDataCompleted);
        }

        protected override void Dispose(bool disposing)
        {
            ThingSys.EventHandled -= new TtThingHandler(EventSys_EventHandled);
            TagSys.TagHandled -= new TagHandler(TagSys_TagHandled);
            SyncDataSys.SyncDataCompleted -= new SyncDataHandler(SyncDataSys_SyncDataCompleted);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } 
        #endregion

        #region 事件
        void TagSys_TagHandled(TagHandleArgs arg)
        {
            switch (arg.doType)
            {
                case emTagHandleType.Del:
                case emTagHandleType.Edit:
                    if (!isActivate)
                        BindThing();
                    break;
            }
        }
        /// <summary>
        /// 同步完成
        /// </summary>
        /// <param name="arg"></param>
        void SyncDataSys_SyncDataCompleted(SyncDataHandleArgs arg)
        {
            // Reloads only when a sync finished successfully, this was its last part, the window
            // is not being edited and ReturnCode is non-zero.
            if(arg.Success && arg.IsEnd && !isActivate && arg.ReturnCode != 0)//本次同步修改了
                BindThing();
        }

        /// <summary>
        /// 事件事件
        /// </summary>
        /// <param name="arg"></param>
        void EventSys_EventHandled(ThingHandleArgs arg)
        {
            // Nothing is bound yet, so there is nothing to reload.
            if (_oldThing == null) return;

            if (arg.thing != null)
            {
                // Events carrying another thing, or another recurrence of the same thing, are
                // ignored; an event with no thing falls through and reloads.
                if (arg.thing.ThingId != _oldThing.ThingId || arg.thing.RecurId != _oldThing.RecurId)
                    return;
            }
            switch (arg.handleType)
            {
                // Sorting the children leaves the title and body shown here
                // unchanged, so it causes no reload.
                case emThingHandleType.SortChild:
                    break;
                default:
                    BindThing();
                    break;
            }
        } 
        #endregion

        /// <summary>
        /// 初始化使用的公用资源
        /// 初始化窗口函数
        /// </summary>
        private void InitWin()
        {
            // Mono moves only visible anchored controls when the size changes, so the title
            // buttons that show on hover are made visible while the size is set.
            btnDel.Visible = btnSkin.Visible = true;
            Size = new Size(ThisConfig.DeskWinProp.w, ThisConfig.DeskWinProp.h);
            btnDel.Visible = btnSkin.Visible = false;
            SetLocation();
            BackColor = ThisConfig.DeskWinProp.backColor;

            new WinAPI().SetDeskWindow(this.Handle);
            if (!ThisConfig.DeskWinProp.hide)
                ShowNoActivate();
        }
        /// <summary>
        /// 设置窗口位置
        /// </summary>
        private void SetLocation()
        {
            // The right edge comes from the last screen in AllScreens, and the bottom is capped 30
            // pixels above the working area. For example, a 1920-wide screen with a stored x of
            // 1930 exceeds 1915, so the window is placed at 1920 minus its width; with a working
            // height of 1040, a stored y of 1200 becomes 1010.
            Rectangle allBound = Screen.AllScreens[Screen.AllScreens.Length - 1].Bounds;
            int maxX = allBound.Right;
            int maxY = SystemInformation.WorkingArea.Height - 30;
            if (ThisConfig.DeskWinProp.x > maxX - 5)
            {
                Location = new Point(maxX - Width, ThisConfig.DeskWinProp.y > maxY ? maxY : ThisConfig.DeskWinProp.y);
            }
            else
            {
                Location = new Point(ThisConfig.DeskWinProp.x, ThisConfig.DeskWinProp.y > maxY ? maxY : ThisConfig.DeskWinProp.y);
            }
        }
        /// <summary>
        /// 得到窗口配置文件
        /// </summary>
        /// <returns></returns>
        public override DeskWinConfig GetConfig()
        {
            // Copies the live position, size, visibility and colour into the same config object it
            // returns, so the caller sees the current window state.
            ThisConfig.DeskWinProp.x = Location.X;
            ThisConfig.DeskWinProp.y = Location.Y;
            ThisConfig.DeskWinProp.w = Size.Width;
            ThisConfig.DeskWinProp.h = Size.Height;
            ThisConfig.DeskWinProp.hide = !Visible;

            ThisConfig.DeskWinProp.backColor = BackColor;
            return ThisConfig;
        }
        /// <summary>
        /// 显示但不激活
        /// </summary>
        public override void ShowNoActivate()
        {
            // Shows the window through the native call, then loads the HTML editor before
            // BindThing sets its Html.
            WinAPI.ShowWindow(Handle, 4);
            htmEvent.Load();
            BindThing();
        }
        private void FrmDeskEvent_Enter(object sender, EventArgs e)
        {
            tmAutoSave.Start();
        }
        private void FrmDeskEvent_Deactivate(object sender, EventArgs e)
        {
            tmAutoSave.Stop();
            isActivate = false;
            // Skips the save for the deactivation that follows first showing and the one caused by
            // the delete confirmation box.
            if (isInitOrClose)//第一次激活 和删除处理时执行
            {
                isInitOrClose = false;
                return;
            }
            Save(false);
        }

        /// <summary>
        /// 桌面显示按钮
        /// </summary>
        private void panelMoveFrm1_MouseEnter(object sender, EventArgs e)
        {
            btnDel.Visible = btnSkin.Visible = true;
        }

        /// <summary>
        /// 桌面隐藏按钮
        /// </summary>
        private void panelMoveFrm1_MouseLeave(object sender, EventArgs e)
        {
            // The mouse can leave the panel onto one of its own buttons; the buttons stay visible
            // while the cursor is still inside the title panel's rectangle.
            if (!RectangleToScreen(panTitle.ClientRectangle).Contains(Control.MousePosition))//还在上方
                btnDel.Visible = btnSkin.Visible = false;
        }
        private void btnSkin_Click(object sender, EventArgs e)
        {
            if (_cmsSkin == null)
            {
                _cmsSkin = new CmsDeskWinSkin(true);
                _cmsSkin.ColorSelected += new EventHandler(_cmsSkin_ColorSelected);
            }
            // Opens the colour menu just below the skin button.
            _cmsSkin.Show(btnSkin, new Point(0, 15));
        }
        private void _cmsSkin_ColorSelected(object sender, EventArgs e)
        {
            btnDel.Visible = btnSkin.Visible = false;
            // The colour is only stored in the config the next time GetConfig runs.
            this.BackColor = _cmsSkin.CurrColor;
        }
        //隐藏
        private void btnHide_Click(object sender, EventArgs e)
        {
            this.Hide();
            // Runs after Hide so that GetConfig records hide as true.
            GetConfig();
        }
        //关闭
        private void btnDel_Click(object sender, EventArgs e)
        {
            isInitOrClose = true;
            // Deactivation caused by the confirmation box would otherwise trigger a save.
            if (MessageBoxMy.MsgBoxMy(this, "确定删除此桌面窗口？删除后您可以在主窗口再添加") != DialogResult.OK)
            {
                isInitOrClose = false;
                return;
            }
            isInitOrClose = false;
            Close();
        }
        /// <summary>
        /// 关闭窗口处理
        /// </summary>
        private void FrmDeskEvent_FormClosing(object sender, FormClosingEventArgs e)
        {
            tmAutoSave.Enabled = false;
            // Stops the timer before the window goes away so no autosave tick reaches a closing
            // form.
            tmAutoSave.Dispose();
            if (e.CloseReason == CloseReason.UserClosing && !isAppClose)//用户是自己关闭的桌面窗口（isAppClose表是程序退出关闭，不能删除）
            {
                DelThisDeskWin();
            }
        }
        /// <summary>
        /// 窗口获得焦点
        /// </summary>
        private void FrmDesk_Activated(object sender, EventArgs e)
        {
            isActivate = true;
            new ConfigCenter().SetDeskWinLast(this);
        }
        /// <summary>
        /// 不能出屏幕
        /// </summary>
        private void FrmDesk_Move(object sender, EventArgs e)
        {
            int maxY = SystemInformation.WorkingArea.Height;
            int y = this.Location.Y;
            // Clamps the top edge between 0 and 30 pixels above the working-area height; both
            // checks use the y read before either move.
            if (y < 0)
                this.Location = new Point(this.Location.X, 0);
            if (y > maxY - 30)
                this.Location = new Point(this.Location.X, maxY - 30);
        }
        /// <summary>
        /// 快捷键
        /// </summary>
        private void FrmDesk_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.S:
                    if (e.Control) Save(true);
                    break;
                case Keys.Escape:
                    // While the title box's popup is open, Esc is left to it and does not hide the
                    // window.
                    if (!txtEvent.IsPopupOpen)
                        btnHide_Click(null, EventArgs.Empty);
                    break;
            }
        }
        private void BindThing()
        {
            // Reloads the thing from storage with the config's Factor; if it no longer exists the
            // user is told and the window closes.
            _oldThing = ThingSys.GetBase(ThisConfig.ListParam.Factor, "");
            if (_oldThing == null)
            {
                MessageBoxMy.WinMsg(this, "此事务已不存在，将删除此桌面窗口", MessageBoxIcon.Information);
                Close(); return;
            }
            txtEvent.Text = this.Text = _oldThing.Title;
            // The body is passed through AnnexUtil.ReplaceAnnexPath before it is shown, rather
            // than being assigned as stored.
            htmEvent.Html = AnnexUtil.ReplaceAnnexPath(_oldThing, this); 
        }
        /// <summary>
        /// 删除当前桌面快捷窗口
        /// </summary>
        private void DelThisDeskWin()
        {
            FrmDesk fd = new ConfigCenter().FindDeskWin(ThisConfig);
            ConfigCenter.DeskFrmLs.Remove(fd);
            ConfigCenter.DeskWinsConfig.Remove(ThisConfig);
            // Assigning the list back to its own property runs the property's setter after both
            // removals.
            ConfigCenter.DeskWinsConfig = ConfigCenter.DeskWinsConfig;//更新桌面配置
        }

        #region --保存
        /// <summary>
        ///  保存本次修改 
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Save(true);
        }
        private void Save(bool disMsg)
        {
            // The disMsg flag only controls the unchanged case; an empty title and every real save
            // still show their messages, even from the timer.
            if (!IsChange())
            {
                if (disMsg)
                    Tool.DisFrmMsg("保存成功", this);
                return;
            }
            if (txtEvent.Text.Trim() == string.Empty)
            {
                Tool.DisFrmMsg("请填写标题", this);
                txtEvent.Focus();
                return;
            }
            // _oldThing is changed before the store call, so after a failed save it already holds
            // the new text and IsChange reports no change until it is rebound.
            _oldThing.Title = txtEvent.Text.Trim();
            _oldThing.Body = htmEvent.Html;
            if (!new ThingSys().EditTitleRemark(_oldThing))
            {
                Tool.DisFrmMsg("保存失败", this);
                return;
            }
            // The annex update runs only after EditTitleRemark succeeds, and it runs on its own
            // thread.
            DoUpdateAnnexDb(_oldThing, true);
            Tool.DisFrmMsg("保存成功", this);
        }

        /// <summary>
        /// 更新附件
        /// </summary>
        private void DoUpdateAnnexDb(Entity.Thing thing, bool isEdit)
        {
            UpdateAnnexArg arg = new UpdateAnnexArg(thing, isEdit);

            Thread t = new Thread(UpdateAnnex);
            t.Name = "UpdateAnnex";
            t.Priority = ThreadPriority.Highest;
            t.IsBackground = true;

            t.Start(arg);
        }
        /// <summary>
        /// Static, so annex updates started by any desk window of this class run one at a time.
        /// </summary>
        static object lockerUpdateAnnex = new object();
        class UpdateAnnexArg
        {
            public Entity.Thing mThing;
            public bool mIsEdit;

            public UpdateAnnexArg(Entity.Thing thing, bool isEdit)
            {
                mThing = thing;
                mIsEdit = isEdit;
            }
        }
        /// <summary>
        /// 更新附件数据
        /// </summary>
        /// <param name="data"></param>
        void UpdateAnnex(object data)
        {
            lock (lockerUpdateAnnex)
            {
                UpdateAnnexArg arg = (UpdateAnnexArg)data;
                AnnexUtil.UpdateAnnexDB(arg.mThing, arg.mIsEdit);
            }
        }
        /// <summary>
        /// 窗口内容是否改变
        /// </summary>
        /// <returns></returns>
        private bool IsChange()
        {
            if (_oldThing == null) return false;
            // The title is compared after trimming and the body exactly; an unbound window never
            // counts as changed.
            if (txtEvent.Text.Trim() != _oldThing.Title) return true;
            if (htmEvent.Html != _oldThing.Body) return true;
            return false;
        }
        /// <summary>
        /// 定时保存
        /// </summary>
        private void OnAutoSaveTick(object sender, EventArgs e)
        {
            Save(false);
        }
        #endregion

        private void cmsHtm_Opening(object sender, CancelEventArgs e)
        {
            string html = htmEvent.GetSelectHtml();
            tsmiCopy.Enabled = tsmiCut.Enabled = !string.IsNullOrEmpty(html);
            tsmiPaste.Enabled = tsmiParseText.Enabled = Clipboard.ContainsText();
        }
        private void tsmiCut_Click(object sender, EventArgs e)
        {
            htmEvent.Cut();
        }

        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            htmEvent.Copy();
        }

        private void tsmiSelectAll_Click(object sender, EventArgs e)
        {
            htmEvent.SelectAll();
        }

        private void tsmiPaste_Click(object sender, EventArgs e)
        {
            htmEvent.Paste();
        }
        //纯文本粘贴
        private void tsmiParseText_Click(object sender, EventArgs e)
        {
            // Clipboard text is handed to the editor as plain text, unlike Paste, which leaves the
            // format to the editor.
            string sRtf = Clipboard.GetText();
            htmEvent.PasteText(sRtf);
        }
        private void txtEvent_BtnClick(object sender, EventArgs e)
        {
            // Opens the full edit window without blocking, for the bound thing only.
            new Things.FrmEdit(_oldThing, emThingDoRange.One).Show();
        }
        /// <summary>
        /// Shared by all four title buttons, so sender is always one of those buttons.
        /// </summary>
        private void btnSave_MouseHover(object sender, EventArgs e)
        {
            ((Button)sender).BackColor = Color.LightGray;
        }

        private void btnSave_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).BackColor = Color.Transparent;
        }
        private void htmEvent_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Gives Ctrl+S the same save when the key press reaches the HTML editor.
            if (e.KeyCode == Keys.S && e.Control)
            {
                Save(true);
            }
        }

    }
}
