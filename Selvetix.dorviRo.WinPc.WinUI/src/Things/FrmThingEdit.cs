/*
 * This form is the embedded editor for one thing. It can add a child or a sibling, edit an
 * existing item, merge several items into a new one, or copy several into one. One of the Init
 * methods first clears the controls, then sets mDoType and loads values into the title box, date
 * pickers, setting buttons, tag panel and HTML editor. Save reads those controls back through
 * GetThing, encrypts the body when mIsEncrypt is set, stores the result through ThingSys and hands
 * attachment bookkeeping to a background thread. While editing, AutoSave, the Leave event and a
 * one-minute timer save only when HasChange finds a difference from mOldThing. The isInit flag
 * keeps the date pickers' change handlers quiet during programmatic loads, and mIsOwnEdit makes
 * the form skip the edit notification that follows its own save.
 */
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Alarms;
using Selvetix.dorviRo.WinPc.WinUI.Annex;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.WinUI.Tags;
using Selvetix.dorviRo.WinPc.WinUI.ThingList;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    /// <summary>
    /// 事情的增、删、改界面
    /// </summary>
    public sealed class FrmThingEdit : Form
    {

        #region 成员变量

        /// <summary>
        /// 进行修改操作的需要修改的对象
        /// </summary>
        Thing mOldThing;

        /// <summary>
        /// 自己的上级事情，可能为文件夹或普通事情
        /// </summary>
        Thing mParentThing;

        /// <summary>
        /// 是否对事情进行加密存储
        /// </summary>
        bool mIsEncrypt;

        /// <summary>
        /// 本次操作类型
        /// </summary>
        emThingDoType mDoType;

        /// <summary>
        /// 修改重复事情的哪些部分
        /// </summary>
        emThingDoRange mDoRange;

        /// <summary>
        /// Limit on the length of the plain HTML body string, checked in Save before the body is
        /// encrypted; a longer body is refused with a message and nothing is stored.
        /// </summary>
        const int BODY_LENGTH = 500000;
        /// <summary>
        /// Save allows this many characters when Tool.HasChinese reports Chinese in the title and
        /// twice as many otherwise, so a 250-character title passes only when it has no Chinese.
        /// </summary>
        const int TITLE_LENGTH = 200;

        /// <summary>
        /// 暂时保存的编辑器的焦点信息
        /// </summary>
        bool mIsHtmlFocused;

        /// <summary>
        /// 重复周期
        /// </summary>
        RecurRule recurRule;

        /// <summary>
        /// 是否有编辑事情后的通知事件，本对象通过修改数据，自己通知后，防止内存中的数据与数据库中的数据变得不一致，此处没有重新通过数据库获取并刷新当前编辑界面，所以本界面处于已编辑状态时，忽略编辑通知
        /// </summary>
        bool mIsOwnEdit = false;

        /// <summary>
        /// 自动保存
        /// </summary>
        System.Windows.Forms.Timer tmAutoSave;

        /// <summary>
        /// 已经重新下载的附件数量
        /// </summary>
        int mReDownLoadAnnexCount = 0;

        /// <summary>
        /// 鼠标放到主界面上时，关闭当前积极界面的计时器
        /// </summary>
        System.Windows.Forms.Timer mClosePopupTimer;

        /// <summary>
        /// 添加、合并、拷贝时参照的事情编号
        /// </summary>
        string mThingId = "";

        /// <summary>
        /// 初始化，防止combox下拉界面的在时间变化过程中生成
        /// </summary>
        bool isInit = true;

        /// <summary>
        /// 提醒信息
        /// </summary>
        IList<Alarm> alarmList = new List<Alarm>();

        #endregion

        #region 构造、窗口加载、关闭及退出

        /// <summary>
        /// 构造
        /// </summary>
        public FrmThingEdit()
        {
            // The controls must exist before the static subscriptions below, because both handlers
            // read mDoType, mOldThing and the editor as soon as a notification arrives.
            InitializeComponent();

            // ThingSys.EventHandled is static, so this subscription keeps the form reachable and
            // notified until Dispose removes it; edits made elsewhere arrive in
            // ThingSys_EventHandled.
            ThingSys.EventHandled += new TtThingHandler(ThingSys_EventHandled);
            // Completion of an attachment re-download is routed to
            // AnnexSync_ReDownLoadAnnexCompleted, which refreshes the editor at most once per
            // loaded body.
            AnnexSync.ReDownLoadAnnexCompleted += new TtThingHandler(AnnexSync_ReDownLoadAnnexCompleted);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // A new delegate instance removes the earlier subscription because delegates compare
            // equal when they wrap the same method on the same target; without this the static
            // events would keep calling a disposed form.
            ThingSys.EventHandled -= new TtThingHandler(ThingSys_EventHandled);
            AnnexSync.ReDownLoadAnnexCompleted -= new TtThingHandler(AnnexSync_ReDownLoadAnnexCompleted);

            // The HTML editor is disposed on its own and any exception is swallowed, so a failure
            // there still lets components and the base form be released below.
            try
            {
                if (ucHtmEdit != null && !ucHtmEdit.IsDisposed)
                {
                    ucHtmEdit.Dispose();
                }
            }
            catch { }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In the designer the method returns before the editor and the thing services are touched;
        /// at run time panEntry is stretched over the whole form and hidden until an encrypted item
        /// is loaded.
        /// </summary>
        private void FrmThingEditNew_Load(object sender, EventArgs e)
        {
            //设计器中退出
            if (this.DesignMode)
            {
                return;
            }
            // panEntry gets the form's full area so that, when shown for an encrypted item, it
            // covers the title, settings and editor together.
            panEntry.Location = new Point(0, 0);
            panEntry.Size = this.Size;

            panEntry.Visible = false;

            // The editor is loaded here, on form load, before its Html can be assigned by an Init
            // method or by Clear.
            ucHtmEdit.Load();
            txtTitle.IsDisBtnAll = true;
            txtTitle.txtMainMarginTop = 10;
        }


        /// <summary>
        /// 退出时停止自动保存
        /// </summary>
        private void FrmThingEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer only exists after InitAutoSave has run for an edit or after a first save;
            // it is disposed and set to null so a later InitAutoSave builds a fresh one.
            if (tmAutoSave != null)
            {
                tmAutoSave.Stop();
                tmAutoSave.Dispose();
                tmAutoSave = null;
            }
        }


        /// <summary>
        /// 窗体退且不是上级窗体打开时，可能是从其他窗口激活本窗口，此时需处理鼠标离开此窗口（可能鼠标在不同窗口移动间发生移动）
        /// 相当于判段运行周期中的Deactivate 事件
        /// </summary>
        private void FrmThingEdit_Leave(object sender, EventArgs e)
        {
            // Leave can be raised while the form is being torn down, and AutoSave would then read
            // controls that are being disposed.
            if (this.Disposing)
            {
                return;
            }

            // AutoSave chooses by mDoType: in edit mode it saves only changed data, while in the
            // add, merge and copy modes it attempts a save in which an empty title fails without a
            // message.
            AutoSave();
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void FrmThingEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so this handler sees Ctrl+S before the
            // focused child control; the save is not an autosave, so validation failures show
            // messages.
            if (e.KeyCode == Keys.S && e.Control)
            {
                Save(false, false);
            }
        }

        #endregion

        #region 焦点控制

        /// <summary>
        /// 顶部面板显示标识
        /// </summary>
        public bool TopPanelDisplay
        {
            // Shows or hides the strip with the mode label, save, export and info buttons.
            get { return panTop.Visible; }
            set { panTop.Visible = value; }
        }

        /// <summary>
        /// 是否有编辑标题时的弹出式面板弹出
        /// </summary>
        public bool PopupVisiable
        {
            // True while any of the three popups is open: the details panel, the time preset panel
            // or the title box's own popup.
            get { return panInfo.Visible || panTimeSet.Visible || txtTitle.IsPopupOpen; }
        }

        /// <summary>
        /// 关闭编辑标题时的弹出式面板
        /// </summary>
        public void ClosePopup()
        {
            // Most button handlers, Save and Clear call this first, so a popup is closed before
            // the content under it changes.
            panInfo.Visible = false;
            panTimeSet.Visible = false;
            txtTitle.ClosePopup();
        }

        /// <summary>
        /// 设置标题输入焦点
        /// </summary>
        public void SetTitleFocus(string title)
        {
            // An empty string keeps the current title text; the caret is then moved after the last
            // character so typing continues at the end.
            if (title != "")
            {
                txtTitle.Text = title;
            }
            txtTitle.txtMain.Focus();
            txtTitle.txtMain.Select(txtTitle.txtMain.TextLength, 0);
        }
        /// <summary>
        /// 在关闭本窗体时保存焦点控件
        /// </summary>
        public void SaveFocus()
        {
            // Only whether the HTML editor held focus is remembered; RestoreFocus uses it, and a
            // focused title box is not restored.
            mIsHtmlFocused = ucHtmEdit.Focused;
        }
        /// <summary>
        /// 进入窗口后恢复焦点控件
        /// </summary>
        public void RestoreFocus()
        {
            // When the editor did not have focus nothing is changed; otherwise the form is
            // activated, then the editor is shown and focused.
            if (mIsHtmlFocused)
            {
                this.Activate();
                ucHtmEdit.Show();
                ucHtmEdit.SetFocus();
            }
        }

        #endregion

        #region 界面初始化

        /// <summary>
        /// 初始化编辑事情界面
        /// </summary>
        /// <param name="t"></param>
        public void InitEdit(Thing t, emThingDoRange range)
        {
            // Clear sets mOldThing to null before initEdit runs, so initEdit compares t against
            // null and reloads it from the store; ThingSys_EventHandled relies on this when it
            // passes the current mOldThing back in.
            Clear(true, true);
            initEdit(t, range);
            // mOldThing is still null when t was null or ThingSys.Get found nothing.
            if (mOldThing == null)
            {
                // Nothing could be loaded, so the cleared form is left ready for adding.
                panEntry.Visible = false;
                lblTitle.Text = "添加";
                lblTitleTime.Visible = lnkAddChild.Visible = btnOut.Visible = btnOpen.Visible = false;
                // The parent left by Clear is the default folder, so a later save adds the new
                // item there.
                mDoType = emThingDoType.AddChild;
                return;
            }
            // mDoRange is passed to ThingSys.Edit in Save and checked by btnRecur_Click, where the
            // range One blocks changes to the repeat rule.
            mDoType = emThingDoType.Edit;
            mDoRange = range;
        }
        /// <summary>
        /// 初始化添加事情界面
        /// </summary>
        public void InitAdd(emThingDoType doType, string parentId, string tagId, string date)
        {
            //自动保存
            AutoSave();

            //输入录入数量
            if (UserVerify.IsOutThingsSum(this.FindForm()))
            {
                // When UserVerify.IsOutThingsSum reports the limit, the form keeps its previous
                // content and mode.
                return;
            }

            // Clear comes after AutoSave, so unsaved edits of the previous item are stored before
            // the controls are wiped.
            Clear(true, true);

            panEntry.Visible = false;

            lblTitle.Text = "添加";
            lblTitleTime.Visible = lnkAddChild.Visible = btnOut.Visible = btnOpen.Visible = false;

            // isInit stays true for the rest of the method, so the date assignments below are
            // taken as given and not corrected by the picker handlers.
            isInit = true;
            this.mDoType = doType;
            // For AddAbove and AddBelow, parentId names the reference sibling; its id is kept in
            // mThingId for Save's sort number. The new item's parent is that sibling's parent, or
            // the default folder when the sibling cannot be loaded.
            if (doType == emThingDoType.AddAbove || doType == emThingDoType.AddBelow)
            {
                mThingId = parentId;
                Thing t = ThingSys.GetBase(mThingId, "");
                if (t == null)
                {
                    mParentThing = ThingSys.GetBase(ConfigCenter.DefaultFolderId, "");
                }
                else
                {
                    mParentThing = ThingSys.GetBase(t.ParentId, "");
                }
            }
            else
            {
                mParentThing = ThingSys.GetBase(parentId, "");
            }
            // SetParentDis(true) copies the parent's encryption flag, so a child of an encrypted
            // item starts encrypted; a repeating parent is replaced by the root through
            // ValidParent.
            SetParentDis(true);

            //获取标签，将模糊搜索中的标签附在窗口内
            if (tagId != "")
            {
                // Only a General tag is carried over from the search; a tag of another type, or an
                // id not in the cache, adds nothing.
                Tag t = TagSys.GetFromCacheById(tagId);
                if (t != null && t.TagType == emTagType.General)
                {
                    IList<Tag> tagLs = new List<Tag>();
                    tagLs.Add(t);
                    SetTag(tagLs);
                }
            }

            //设置时间，使用日历导航
            if (date != "")
            {
                // The value is split on '~' into start and end. A value without '~' sets the
                // start, then fails on dates[1], and the catch leaves the end empty; an unparsable
                // start leaves both pickers unchanged.
                string[] dates = date.Split('~');
                try
                {

                    dtpStart.Value = DateTime.Parse(dates[0]);
                    dtpEnd.Value = DateTime.Parse(dates[1]);
                }
                catch { }
            }

            //获取焦点
            txtTitle.Focus();
            // Assigning a character and then an empty string puts the title box through two text
            // changes and leaves it empty whatever it held before.
            txtTitle.Text = "d";
            txtTitle.Text = "";

            // From here on, user changes to the pickers are corrected again by
            // dtpStart_ValueChanged and dtpEnd_ValueChanged.
            isInit = false;
        }

        /// <summary>
        /// Loads t into the form for editing. It returns without any change when t is null or
        /// already loaded, and leaves mOldThing null when the store has no record.
        /// </summary>
        private void initEdit(Thing t, emThingDoRange range)
        {
            if (t == null || t.Equals(mOldThing))
            {
                return;
            }

            // The record returned by ThingSys.Get, not t itself, becomes mOldThing, so HasChange
            // and Save compare against what the store returned.
            mOldThing = new ThingSys().Get(t);
            if (mOldThing == null)
            {
                return;
            }

            // An encrypted item shows the panEntry cover in front of the editor; while it is
            // visible, Save returns false and the exports refuse to run.
            if (mOldThing.IsEncrypt)
            {
                panEntry.Visible = true;
                panEntry.BringToFront();
                panEntry.Show();
            }
            else
            {
                panEntry.Visible = false;
            }

            mDoRange = range;
            mIsOwnEdit = false;
            lblTitleTime.Visible = lnkAddChild.Visible = btnOut.Visible = btnOpen.Visible = true;
            lblTitle.Text = "编辑";

            // The pickers and settings below are filled while isInit is true, so assigning the
            // start cannot move the stored end.
            isInit = true;

            this.Text = txtTitle.Text = mOldThing.Title;
            lblTitleTime.Text = "最后编辑：" + DateTimeSys.ToShortDateTimeStr(mOldThing.LastEditTime);

            mParentThing = ThingSys.GetBase(mOldThing.ParentId, "");
            SetParentDis(false);

            this.mIsEncrypt = mOldThing.IsEncrypt;
            SetIsEncrty();

            // The pickers are filled only when a start exists; the end is assigned before the
            // start. An item with an end but no start keeps the empty pickers left by Clear.
            if (mOldThing.DTStart.HasValue)
            {
                dtpEnd.Value = mOldThing.DTEnd;
                dtpStart.Value = mOldThing.DTStart;
            }
            SetOften(mOldThing.IsOften);
            SetLevel(mOldThing.Priority);
            // The checkbox stands for the negated flag, so it is checked when IsSchedule is false;
            // GetSetThing negates it back.
            this.cbxIsSchdule.Checked = !mOldThing.IsSchedule;
            SetTag(mOldThing.TagList);
            // A null list is replaced by an empty one so SetAlarmDis can read Count; when the list
            // is not null, the same object is used, not a copy.
            this.alarmList = mOldThing.AlarmList == null ? new List<Alarm>() : mOldThing.AlarmList;
            SetAlarmDis();
            // An empty rule string means the item does not repeat; recurRule then stays null and
            // SetRecurDis shrinks the button to its icon.
            recurRule = mOldThing.RecurRule == "" ? null : new RecurRule(mOldThing.RecurRule);
            SetRecurDis();
            // An encrypted body stays unloaded until the user unlocks it with btnDecode.
            if (!mIsEncrypt)
            {
                SetEditHtml();
            }

            isInit = false;

            // Restarting the timer here puts the first timed save a full minute after the item was
            // loaded.
            InitAutoSave();
        }

        /// <summary>
        /// Puts mOldThing's body into the editor. It is called by initEdit for unencrypted items
        /// and by btnDecode_Click after the password check, and it returns when nothing is loaded.
        /// </summary>
        private void SetEditHtml()
        {
            if (mOldThing == null)
            {
                return;
            }

            // Resetting the counter lets the next attachment re-download completion refresh the
            // editor once more.
            mReDownLoadAnnexCount = 0;

            if (mOldThing.IsEncrypt)
            {
                // The decrypted text replaces Body on mOldThing itself, so HasChange later
                // compares the editor against plain HTML.
                mOldThing.Body = PubSecurity.SimpleDecryptStr(mOldThing.Body);
            }
            //修改Html中的附件路径，查询数据库、文件生成新的路径
            if (!mOldThing.IsSetAnnexPath)
            {
                // Attachment paths in the HTML are rewritten by AnnexUtil only while
                // IsSetAnnexPath is false on the loaded record.
                AnnexUtil.ReplaceAnnexPath(mOldThing, this.FindForm());
            }

            // DecryptAnnex is called for every loaded item, encrypted or not; AutoSave later
            // re-encrypts attachments through DoEncryptAnnex when an encrypted item is left
            // unchanged.
            AnnexUtil.DecryptAnnex(mOldThing);
            ucHtmEdit.Html = mOldThing.Body;
        }

        /// <summary>
        /// 清除界面
        /// </summary>
        /// param name="clearParent">是否清理父节点图标文字信息，清理时展现的根文件夹 </param>
        public void Clear(bool clearParent, bool clearTime)
        {
            // Resets the editing controls to defaults but leaves mDoType, mDoRange and mThingId
            // alone, so each caller sets the mode itself afterwards.
            ClosePopup();

            mOldThing = null;
            txtTitle.Text = "";

            // Passing false keeps the current parent; Save does this for save-and-new, so the next
            // item goes under the same parent.
            if (clearParent)
            {
                // The default folder is read from the folder cache here, while InitAdd uses
                // ThingSys.GetBase for its fallback.
                mParentThing = ThingSys.GetFolderFromCache(ConfigCenter.DefaultFolderId);
                SetParentDis(true);
            }
            // When isInit is false, clearing the end fires dtpEnd_ValueChanged, which clears the
            // start as well before the next line runs.
            if (clearTime)
            {
                dtpEnd.Value = null;
                dtpStart.Value = null;
            }
            SetOften(false);
            cbxIsSchdule.Checked = false;
            // Level 1 maps to image index 0 in SetLevel.
            SetLevel(1);
            ucHtmEdit.Html = "";
            recurRule = null;
            SetRecurDis();
            // The list is emptied in place rather than replaced; initEdit may have assigned
            // mOldThing.AlarmList itself to this field, so that object is emptied too.
            alarmList.Clear();
            SetAlarmDis();
            SetTag(null);
        }

        /// <summary>
        /// Builds a merge draft. The list of titles and bodies goes into the editor, the tags are
        /// combined, the highest priority is kept, and the parent is the first one found outside
        /// the merged set. mDoType becomes Merge, so Save passes the draft to Merge.
        /// </summary>
        public void InitMarge(string thingIds)
        {
            Clear(true, true);

            this.mThingId = thingIds;
            // With no ids the form is left cleared and mDoType keeps its previous value, so a save
            // afterwards follows that earlier mode.
            if (string.IsNullOrEmpty(mThingId))
            {
                MessageBoxMy.WinMsg(this, "没有需合并的事情", MessageBoxIcon.Error);
                return;
            }

            panEntry.Visible = false;


            lblTitle.Text = "合并";
            lblTitleTime.Visible = lnkAddChild.Visible = btnOut.Visible = btnOpen.Visible = false;


            isInit = true;
            this.mDoType = emThingDoType.Merge;

            // Entries are joined by '&', and each may carry a recurrence id after a comma:
            // "a&b,r1" gives entry "a", and entry "b" loaded with recurrence id r1.
            string[] thingIdLs = thingIds.Split('&');
            ThingSys ts = new ThingSys();
            StringBuilder sbHtml = new StringBuilder("<ul>");
            StringBuilder sbTitle = new StringBuilder();
            IList<Tag> tgLs = new List<Tag>();
            int lev = 1;
            string strParentId = "";
            // Only the first two loaded titles form the title: items A, B and C give "A B ", and
            // GetSaveTitle trims the trailing space when saving.
            int titleCount = 0;  //标题显示前2个

            foreach (string recurId in thingIdLs)
            {
                string[] r = recurId.Split(',');
                Thing t = ts.Get(r[0], r.Length > 1 ? r[1] : "");
                if (t != null)
                {
                    if (titleCount < 2)
                    {
                        sbTitle.Append(t.Title + " ");
                        titleCount++;
                    }


                    sbHtml.Append("<li>" + t.Title);
                    // An item with an empty body adds only its title as a list entry; otherwise
                    // the body follows it in a paragraph.
                    if (string.IsNullOrEmpty(t.Body.Trim()))
                    {
                        sbHtml.Append("</li>");
                    }
                    else
                    {
                        string body = t.Body;
                        // Encrypted bodies are decrypted into the combined HTML; the draft's own
                        // encryption is set later from the chosen parent by SetParentDis(true).
                        if (t.IsEncrypt)
                        {
                            body = PubSecurity.SimpleDecryptStr(body);
                        }
                        sbHtml.Append("<p>" + body + "</p></li>");
                        if (t.IsEncrypt)
                        {
                            // The attachments of an encrypted source item go through
                            // AnnexUtil.DecryptAnnex, as those of an opened encrypted item do in
                            // SetEditHtml.
                            AnnexUtil.DecryptAnnex(t);
                        }
                    }
                    IList<Tag> tg = t.TagList;
                    if (tg != null)
                    {
                        foreach (Tag n in tg)
                        {
                            // Contains uses Tag's equality, so a tag shared by several merged
                            // items is listed once.
                            if (!tgLs.Contains(n))
                            {
                                tgLs.Add(n);
                            }
                        }
                    }
                    // lev starts at 1, so the draft's priority is the highest among the items and
                    // never below 1.
                    if (t.Priority > lev)
                    {
                        lev = t.Priority;
                    }

                    if (strParentId == "" && t.ParentId != "")
                    {
                        // The id part of each entry is compared whole, so a parent that is itself
                        // being merged is skipped. The first parent found outside the merged set
                        // wins.
                        string parentStr = t.ParentId + ",";
                        if (!thingIdLs.Any(s => s.Split(',')[0] == t.ParentId))
                        {
                            strParentId = parentStr;
                        }
                    }
                }
            }
            sbHtml.Append("</ul>");
            txtTitle.Text = sbTitle.ToString();
            SetLevel(lev);
            ucHtmEdit.Html = sbHtml.ToString();
            SetTag(tgLs);
            if (strParentId != "")
            {
                // strParentId carries a trailing comma; splitting on ',' takes the id in front of
                // it.
                string[] drId = strParentId.Split(',');
                mParentThing = ThingSys.GetBase(drId[0], "");
            }
            else
            {
                // With no parent outside the merged set, the merged item goes to the root.
                mParentThing = null;
            }
            SetParentDis(true);

            //获取焦点
            txtTitle.Focus();

            isInit = false;
        }

        /// <summary>
        /// Builds a draft for copying several items into one. The first entry gives the parent, and
        /// its title when it is the only entry; the body comes from ThingHelper over all entries.
        /// Save adds the draft as a new item.
        /// </summary>
        public void InitCopyToOne(string thingIds)
        {
            Clear(true, true);

            this.mThingId = thingIds;
            if (string.IsNullOrEmpty(mThingId))
            {
                return;
            }

            string[] thingIdLs = thingIds.Split('&');
            if (thingIdLs.Length < 1)
            {
                return;
            }

            panEntry.Visible = false;

            lblTitle.Text = "拷贝为一";
            lblTitleTime.Visible = lnkAddChild.Visible = btnOut.Visible = btnOpen.Visible = false;
            isInit = true;
            this.mDoType = emThingDoType.CopyToOne;

            string tit = "";
            string[] r = thingIdLs[0].Split(',');
            Thing t = ThingSys.GetBase(r[0], r.Length > 1 ? r[1] : "");
            // When the first entry cannot be loaded, the method returns with the form cleared and
            // already in CopyToOne mode.
            if (t == null)
            {
                return;
            }

            // With more than one entry the title stays empty, so Save derives one from the body
            // text through GetSaveTitle.
            if (thingIdLs.Count() == 1)
            {
                tit = t.Title;
            }
            mParentThing = ThingSys.GetBase(t.ParentId, "");
            txtTitle.Text = tit;
            ucHtmEdit.Html = new ThingHelper().getBodyIncludeClilds(thingIdLs);
            SetParentDis(true);

            //获取焦点
            txtTitle.Focus();

            isInit = false;
        }

        #endregion

        #region 按钮事件控制

        /// <summary>
        /// 选择标签
        /// </summary>
        private void btnTag_Click(object sender, EventArgs e)
        {
            // The dialog starts with the tags now on the panel; on OK its selection replaces all
            // of them.
            FrmTagSelect frmTag = new FrmTagSelect(GetTagList());
            if (frmTag.ShowDialog(this) == DialogResult.OK)
            {
                IList<Tag> tgList = frmTag.SelectedTags;
                SetTag(tgList);
            }
        }

        /// <summary>
        /// panTag's first child is btnTag from InitializeComponent, so the loop removes from the
        /// end down to index 1 and keeps the button. A null list only clears the tags.
        /// </summary>
        private void SetTag(IList<Tag> tagLs)
        {
            for (int i = panTag.Controls.Count - 1; i > 0; i--)
            {
                panTag.Controls.RemoveAt(i);
            }
            if (tagLs == null)
            {
                return;
            }
            foreach (Tag tg in tagLs)
            {
                panTag.Controls.Add(new UcTag(tg));
            }
        }

        /// <summary>
        /// 获取界面上的所有标签
        /// </summary>
        /// <returns></returns>
        private IList<Tag> GetTagList()
        {
            List<Tag> tagLs = new List<Tag>();

            // Index 0 is btnTag, which is skipped; every other UcTag child contributes its tag in
            // panel order.
            for (int i = 1; i < panTag.Controls.Count; i++)
            {
                Control ctl = panTag.Controls[i];
                if (ctl is UcTag)
                {
                    tagLs.Add(((UcTag)ctl).TheTag);
                }
            }
            return tagLs;
        }
        /// <summary>
        /// 选择级别
        /// </summary>
        private void btnLevel_Click(object sender, EventArgs e)
        {
            // The level menu opens 20 pixels below the button's top-left corner.
            cmsLevel.Show(btnLevel, 0, 20);
        }

        /// <summary>
        /// lev is expected from 1 up to the number of images in ThingHelper.LevelImgLs; the image
        /// index is lev - 1, and the Tag keeps the number that GetSetThing parses back.
        /// </summary>
        private void SetLevel(int lev)
        {
            btnLevel.Image = ThingHelper.LevelImgLs.Images[lev - 1];
            btnLevel.Tag = lev;
        }

        private void tsmiLev_Click(object sender, EventArgs e)
        {
            // The level menu items carry the Tags "1" to "5", so the parsed value stays within the
            // five levels.
            SetLevel(int.Parse(((ToolStripMenuItem)sender).Tag.ToString()));
        }

        /// <summary>
        /// 设置常用
        /// </summary>
        private void btnOften_Click(object sender, EventArgs e)
        {
            // The Tag is "0" when the item is not marked often, so a click turns "0" into true and
            // "1" into false.
            bool isOften = btnOften.Tag.ToString().Equals("0");
            SetOften(isOften);
        }

        private void SetOften(bool isOften)
        {
            // The Tag string "1" or "0" is the state GetSetThing reads back; the image only shows
            // it.
            btnOften.Image = isOften ? Properties.Resources.star : Properties.Resources.star_b;
            btnOften.Tag = isOften ? "1" : "0";
        }

        /// <summary>
        /// 设置提醒
        /// </summary>
        private void btnAlarm_Click(object sender, EventArgs e)
        {
            // The dialog gets the current list object; on OK the field takes whatever list the
            // dialog returns and the button text is updated.
            FrmAlarmSet frmAlarm = new FrmAlarmSet();
            frmAlarm.Alarms = this.alarmList;
            if (frmAlarm.ShowDialog() == DialogResult.OK)
            {
                this.alarmList = frmAlarm.Alarms;
                SetAlarmDis();
            }
        }

        private void SetAlarmDis()
        {
            // With no alarms the button shrinks to its 30-pixel icon; otherwise its AutoSize width
            // follows the text up to its 150-pixel maximum.
            if (this.alarmList.Count < 1)
            {
                btnAlarm.Width = 30;
                btnAlarm.Text = "";
            }
            else if (this.alarmList.Count == 1)
            {
                btnAlarm.Text = AlarmHelper.GetAlarmNote(this.alarmList[0]);
            }
            else
            {
                btnAlarm.Text = "多个提醒";
            }
        }

        /// <summary>
        /// 设置重复属性
        /// </summary>
        private void btnRecur_Click(object sender, EventArgs e)
        {
            // For one occurrence of a repeating thing (range One), changing the rule is refused
            // here, because the rule belongs to the whole series.
            if (mDoType == emThingDoType.Edit && mOldThing.RecuType != emThingRecurType.NoRecur && mDoRange == emThingDoRange.One)
            {
                // The message stays up for 10 units where the other messages use the default 3.
                DisMsg("重复事务在此禁止修改重复条件，可在列表中鼠标右键选中后点击‘打开编辑窗口’时选择修改范围", 10);
                return;
            }

            FrmRepeatSet frmRecur = new FrmRepeatSet();
            frmRecur.RecuRule = this.recurRule;
            if (frmRecur.ShowDialog() == DialogResult.OK)
            {
                recurRule = frmRecur.RecuRule;
                SetRecurDis();
            }
        }

        private void SetRecurDis()
        {
            // ThingHelper also returns a description for a null rule, which is written to the
            // button before the null check below.
            btnRecur.Text = ThingHelper.GetRRuleDescription(recurRule);

            if (recurRule == null)
            {
                btnRecur.Width = 30;
                return;
            }

            // A rule without an end gets 23:00 today as the end: midnight plus one day minus one
            // hour. When isInit is false, dtpEnd_ValueChanged then sets a missing start to
            // midnight of the same day.
            if (!dtpEnd.Value.HasValue)
            {
                DateTime dt = DateTime.Now;
                dtpEnd.Value = dt.Date.AddDays(1).AddHours(-1);
            }
        }

        /// <summary>
        /// 向下改变径向及所属文件夹
        /// </summary>
        private void btnParent_Click(object sender, EventArgs e)
        {
            // By default the picker shows the folder list from the root "0". In edit mode it opens
            // at the current parent: the folder list when the parent is a folder, or the tree
            // under the parent item otherwise.
            ThingListParam trcp = new ThingListParam(emThingListType.Folder, "0");
            if (mDoType == emThingDoType.Edit)
            {
                Thing t = ThingSys.GetBase(mOldThing.ParentId, "");
                if (t != null)
                {
                    if (t.ThingType == emThingType.Folder)
                    {
                        trcp.Factor = t.ThingId;
                    }
                    else
                    {
                        trcp = new ThingListParam(emThingListType.Tree, t.ThingId);
                    }
                }
            }

            FrmThingSelect frm = new FrmThingSelect(trcp);
            if (frm.ShowDialog() == DialogResult.OK)
            {

                // With no selection the root id "0" is used for the self-or-child check.
                string id = frm.selectThing == null ? "0" : frm.selectThing.ThingId;

                // Making an item its own parent, or a child of one of its descendants, is refused
                // here; ValidInput checks it again on save.
                if (mDoType == emThingDoType.Edit && new ThingSys().IsSelfOrChild(mOldThing.ThingId, id))
                {
                    DisMsg("上级不能是自己或自己的下级！");
                    return;
                }

                // A clone is kept, so the form's parent is a separate object from the one held by
                // the selection dialog.
                mParentThing = frm.selectThing == null ? null : frm.selectThing.Clone();
                SetParentDis(true);
            }
        }

        /// <summary>
        /// A repeating parent is not allowed: the parent falls back to the root and the label is
        /// redrawn. The nested SetParentDis call runs ValidParent again, which now sees null and
        /// stops.
        /// </summary>
        private void ValidParent()
        {
            if (mParentThing != null)
            {
                if (mParentThing.RecuType != emThingRecurType.NoRecur)
                {
                    //重复事务上级为空（根目录）,中断上级和重复的关系
                    DisMsg("重复事情禁止添加上级");
                    mParentThing = null;
                    SetParentDis(true);
                }
            }
        }

        private void SetParentDis(bool isSetEncrty)
        {
            ValidParent();

            // A null parent is shown as the root folder.
            btnParent.Text = "上级:" + (mParentThing == null ? "根目录" : mParentThing.Title);
            if (isSetEncrty)
            {
                // Passing true makes the form's encryption follow the parent's flag; initEdit
                // passes false and then sets the loaded item's own flag.
                mIsEncrypt = mParentThing != null && mParentThing.IsEncrypt;
                SetIsEncrty();
            }
        }

        /// <summary>
        /// 时间处理
        /// </summary>
        private void dtpStart_ValueChanged(object sender, EventArgs e)
        {
            // When the start is cleared, the end is cleared too. A start without an end gets 23:59
            // of the start day as end, and so does a start at or after the end: a start at 10:00
            // with an end at 09:00 the same day moves the end to 23:59. Setting the end re-enters
            // dtpEnd_ValueChanged, which then finds the order valid and stops.
            if (isInit)
            {
                return;
            }

            if (!dtpStart.Value.HasValue)
            {
                dtpEnd.Value = null;
            }
            else if (!dtpEnd.Value.HasValue)
            {
                dtpEnd.Value = dtpStart.Value.Value.Date.AddDays(1).AddMinutes(-1);
            }
            else
            {
                //人为调整时视为失误设置，对截至时间前接1天调整
                if (DateTimeSys.Comparer(dtpStart.Value, dtpEnd.Value) >= 0)
                {
                    dtpEnd.Value = dtpStart.Value.Value.Date.AddDays(1).AddMinutes(-1);
                }
            }
        }

        /// <summary>
        /// When the end is cleared, the start is cleared too. An end without a start gets midnight
        /// of that day as start. An end at or before the start is replaced by 23:59 of the start's
        /// day, so choosing 08:00 when the start is 09:00 the same day gives 23:59.
        /// </summary>
        private void dtpEnd_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                return;
            }
            if (!dtpEnd.Value.HasValue)
            {
                dtpStart.Value = null;
            }
            else if (!dtpStart.Value.HasValue)
            {
                dtpStart.Value = dtpEnd.Value.Value.Date;
            }
            else
            {
                if (DateTimeSys.Comparer(dtpStart.Value, dtpEnd.Value) >= 0)
                {
                    dtpEnd.Value = dtpStart.Value.Value.Date.AddDays(1).AddMinutes(-1);
                }
            }
        }

        /// <summary>
        /// 显示时间选择界面
        /// </summary>
        private void btnTime_Click(object sender, EventArgs e)
        {
            // The preset panel is placed 22 pixels below the point computed from the time button.
            System.Drawing.Point pt = this.PointToClient(btnTime.PointToScreen(btnTime.Location));
            panTimeSet.Location = new Point(pt.X, pt.Y + 22);
            panTimeSet.Visible = true;
        }

        /// <summary>
        /// 时间设置标签弹出栏
        /// </summary>
        private void lnkThis_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link's Tag, such as "0d", "1w" or "0d~2d", is turned into a start and an end by
            // ThingHelper; the end is assigned first, and each assignment runs its ValueChanged
            // handler.
            DateTime[] time = new ThingHelper().GetDateTimeByExpr(((LinkLabel)sender).Tag.ToString());
            dtpEnd.Value = time[1];
            dtpStart.Value = time[0];

            panTimeSet.Visible = false;
        }

        /// <summary>
        /// 清除时间
        /// </summary>
        private void lnkClearTime_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clearing the end already clears the start through dtpEnd_ValueChanged when isInit is
            // false; the second line covers the case where isInit is true.
            dtpEnd.Value = null;
            dtpStart.Value = null;
            panTimeSet.Visible = false;
        }

        /// <summary>
        /// 关闭时间设置
        /// </summary>
        private void btnTimeClose_Click(object sender, EventArgs e)
        {
            panTimeSet.Visible = false;
        }
        /// <summary>
        /// 推迟时间设置
        /// </summary>
        private void lnkPostpone_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The day tags move the checked fields by that many days through SetDate. "1w" and
            // "1m" move the start to the beginning of next week or next month and keep the span
            // through SetEndTimeForToTime, and "1mm" moves each checked field by one calendar
            // month.
            string tag = ((LinkLabel)sender).Tag.ToString();
            switch (tag)
            {
                case "1d":
                    SetDate(1);
                    break;
                case "2d":
                    SetDate(2);
                    break;
                case "3d":
                    SetDate(3);
                    break;
                case "4d":
                    SetDate(4);
                    break;
                case "5d":
                    SetDate(5);
                    break;
                case "7d":
                    SetDate(7);
                    break;
                case "1w":
                    DateTime? oldDateStart = dtpStart.Value;
                    // The new start is midnight, seven days after the first day of the current
                    // week as DateTimeSys returns it. It is based on the current date, not on the
                    // old start.
                    // When the end is recomputed below, the start handler is kept from moving it.
                    if (chkStart.Checked) { isInit = chkEnd.Checked && dtpEnd.Value.HasValue; dtpStart.Value = DateTimeSys.GetWeekOneDate(DateTime.Now).Date.AddDays(7); isInit = false; }
                    if (chkEnd.Checked) { SetEndTimeForToTime(oldDateStart); }
                    break;
                case "1m":
                    DateTime? oldDateStart2 = dtpStart.Value;
                    // The new start is the first of next month at midnight: subtracting Day - 1
                    // days gives the 1st of this month, Date drops the time and AddMonths(1) moves
                    // on, so on the 17th it is the 1st of next month at 00:00.
                    if (chkStart.Checked) { isInit = chkEnd.Checked && dtpEnd.Value.HasValue; dtpStart.Value = DateTime.Now.AddDays(-(DateTime.Now.Day - 1)).Date.AddMonths(1); isInit = false; }
                    if (chkEnd.Checked) { SetEndTimeForToTime(oldDateStart2); }
                    break;
                case "1mm":
                    if (chkStart.Checked)
                    {
                        if (dtpStart.Value.HasValue)
                        {
                            // AddMonths clamps the day to the length of the target month, so a
                            // start on the 31st moves to the last day of a shorter month.
                            dtpStart.Value = dtpStart.Value.Value.AddMonths(1);
                        }
                    }
                    if (chkEnd.Checked)
                    {
                        if (dtpEnd.Value.HasValue)
                        {
                            dtpEnd.Value = dtpEnd.Value.Value.AddMonths(1);
                        }
                    }
                    break;

            }
        }

        /// <summary>
        /// Each checked field moves by addDays only if it has a value; the start is moved before
        /// the end, and each assignment runs its ValueChanged handler.
        /// </summary>
        private void SetDate(int addDays)
        {
            if (chkStart.Checked)
            {
                if (dtpStart.Value.HasValue)
                {
                    dtpStart.Value = dtpStart.Value.Value.AddDays(addDays);
                }
            }

            if (chkEnd.Checked)
            {
                if (dtpEnd.Value.HasValue)
                {
                    dtpEnd.Value = dtpEnd.Value.Value.AddDays(addDays);
                }
            }
        }
        /// <summary>
        /// 调整截止时间，保持与开始时间的间隔
        /// </summary>
        private void SetEndTimeForToTime(DateTime? oldDateStart)
        {
            // Without a start or an end there is nothing to keep, so the end is left as it is.
            if (!dtpStart.Value.HasValue || !dtpEnd.Value.HasValue)
            {
                return;
            }
            // When "1w" or "1m" ran with the start box unchecked, the start is unchanged, so the
            // span added back gives the same end.
            DateTime newStart = dtpStart.Value.Value;

            if (oldDateStart.HasValue)
            {
                // The original span is kept; 09:00–11:00 moved to a new start of 09:00 gives an
                // end of 11:00 on the new day.
                dtpEnd.Value = newStart.AddTicks((dtpEnd.Value.Value - oldDateStart.Value).Ticks);
            }
            else
            {
                // Without an old start there is no span to keep, so the end becomes 23:59 on the
                // new start's day.
                dtpEnd.Value = newStart.AddDays(1).Date.AddMinutes(-1);
            }
        }

        private void btnTime_Leave(object sender, EventArgs e)
        {
            // The preset panel closes when focus leaves the time button.
            panTimeSet.Visible = false;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            ClosePopup();

            //自动保存
            AutoSave();

            // AutoSave runs first so the separate window opens on the saved state of mOldThing and
            // mDoRange; btnOpen is hidden in add mode, where mOldThing is null.
            FrmEdit frmEdit = new FrmEdit(mOldThing, mDoRange);
            frmEdit.Show();
        }
        private void btnOut_Click(object sender, EventArgs e)
        {
            ClosePopup();

            // The export menu opens 80 pixels left of and 30 pixels below the button.
            cmsOut.Show(btnOut, -80, 30);
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            ClosePopup();
            Save(false, false);
        }

        /// <summary>
        /// 显示或隐藏详细信息
        /// </summary>
        private void btnInfo_Click(object sender, EventArgs e)
        {
            // A second click on the info button only hides the open panel.
            if (panInfo.Visible)
            {
                panInfo.Visible = false;
                return;
            }

            ClosePopup();

            // In edit mode the panel shows the creation, modification and completion times;
            // otherwise only the word count fits in a 25-pixel panel.
            if (mDoType == emThingDoType.Edit)
            {
                if (mOldThing == null)
                {
                    return;
                }

                lblModifyTime.Visible = lblCreateTime.Visible = true;
                lblCreateTime.Text = "创建时间：" + DateTimeSys.ToShortDateTimeStr(mOldThing.CreateTime);
                lblModifyTime.Text = "最后修改：" + DateTimeSys.ToShortDateTimeStr(mOldThing.LastEditTime);
                lblFinishTime.Text = "完成时间：" + DateTimeSys.ToShortDateTimeStr(mOldThing.DTFinish);

                //当内容中有附件时，才展示重新下载按钮
                IList<Entity.Annex> annexLs = AnnexSys.GetByThing(mOldThing.ThingId, mOldThing.RecurId);
                // The re-download button is shown only when the item has attachments, and the
                // panel grows by 20 pixels to hold it.
                btnRedownBodyAnnex.Visible = annexLs.Count > 0;
                panInfo.Height = annexLs.Count > 0 ? 150 : 130;
                lblWordCount.Location = new Point(12, 85);
            }
            else
            {
                lblModifyTime.Visible = lblCreateTime.Visible = btnRedownBodyAnnex.Visible = false;
                panInfo.Height = 25;
                lblWordCount.Location = new Point(12, 5);
            }
            // The count is taken from the editor's current HTML through Tool.WordCount, so it
            // includes unsaved text.
            lblWordCount.Text = "字数:" + Tool.WordCount(ucHtmEdit.Html).ToString();
            // The panel's right edge lines up with the button's right edge: a button at x 735 and
            // 35 wide with a 190-wide panel puts the panel at x 580.
            panInfo.Location = new Point(btnInfo.Location.X - panInfo.Width + btnInfo.Width, btnInfo.Location.Y + 30);
            panInfo.Visible = true;
        }

        private void lnkSaveAndClear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ClosePopup();
            // Save with isNewAfterSave set clears the form after a successful save, keeping the
            // parent.
            Save(false, true);
        }

        private void lnkAddChild_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ClosePopup();

            // Adds a child under the loaded item, or under the default folder when none is loaded;
            // InitAdd autosaves the current item first.
            InitAdd(emThingDoType.AddChild, mOldThing == null ? ConfigCenter.DefaultFolderId : mOldThing.ThingId, "", "");
        }

        private void txtTitle_Enter(object sender, EventArgs e)
        {
            ClosePopup();
        }

        private void txtTitle_BtnClick(object sender, EventArgs e)
        {
            // Toggles the settings and time rows together; the button's arrow image flips to show
            // which way the next click goes.
            bool isDown = panSetMain.Visible;
            panSetMain.Visible = panTimeAlarm.Visible = !isDown;
            txtTitle.BtnImg = isDown ? Properties.Resources.ar_down : Properties.Resources.ar_up;
        }

        /// <summary>
        /// 按Enter键焦点转移到内容面板
        /// </summary>
        private void txtTitle_EnterKeyDown(object sender, EventArgs e)
        {
            ucHtmEdit.Focus();
            ucHtmEdit.SetFocus();
        }


        /// <summary>
        /// 弹出式窗口消息展示
        /// </summary>
        private void DisMsg(string msg, int dec)
        {
            // All messages go through Tool.DisFrmMsg with the host form; dec is passed through
            // unchanged.
            Tool.DisFrmMsg(msg, this.FindForm(), dec);
        }

        private void DisMsg(string msg)
        {
            // Messages without an explicit value use 3.
            DisMsg(msg, 3);
        }

        #endregion

        #region 界面数据维护

        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="isAutoSave">是否是自动保存，自动保存时界面上不能有更改的界面操作 </param>
        public bool Save(bool isAutoSave, bool isNewAfterSave)
        {
            // Steps in order: locked check, ValidInput, GetThing, length checks, body encryption,
            // sort number, store, then background attachment update and mode switch. It returns
            // false at the first failed step, and ValidInput may change the pickers and show
            // messages even on an autosave.
            ClosePopup();

            //在加密情况下控件都处于禁用状态
            if (this.panEntry.Visible)
            {
                // While the cover is shown, the editor holds the empty HTML left by Clear instead
                // of the item's body, so saving would overwrite it.
                return false;
            }
            // ValidInput shows its messages even when isAutoSave is true.
            if (!ValidInput())
            {
                return false;
            }
            // t is built from the controls and the title text; it is a new object, separate from
            // mOldThing.
            Thing t = GetThing();

            if (t.Body.Length > BODY_LENGTH)
            {
                DisMsg("内容超长，如果其中有直接拷贝的图片，请将图片另存后删除，然后点图片按钮插入图片");
                return false;
            }
            // GetSaveTitle already fell back to the body text, so an empty title here means both
            // are empty; an autosave then fails silently instead of warning each time focus leaves
            // an untouched form.
            if (t.Title == string.Empty)
            {
                if (!isAutoSave)
                {
                    txtTitle.Focus();
                    DisMsg("保存失败！请填写标题");
                }
                return false;
            }
            //本地端限制标题只能是200个字符。
            int maxLengthTitle = Tool.HasChinese(t.Title) ? TITLE_LENGTH : TITLE_LENGTH * 2;
            // The limit depends on whether the title contains Chinese: 200 with Chinese, 400
            // without.
            if (t.Title.Length > maxLengthTitle)
            {
                DisMsg("标题不能超过" + maxLengthTitle + "个字符！");
                txtTitle.Focus();
                return false;
            }
            //保存html原文
            string html = t.Body;
            // Only the stored copy is encrypted; html keeps the plain text for the editor and the
            // attachment update.
            t.Body = this.mIsEncrypt ? PubSecurity.SimpleEncryptStr(t.Body) : t.Body;

            bool rs = false;
            switch (mDoType)
            {
                case emThingDoType.AddChild:
                case emThingDoType.CopyToOne:
                    // New children and copies are placed using GetThingSortNum with no reference
                    // item and mode 0 under the parent, where "0" stands for the root.
                    t.SortNumber = new ThingSys().GetThingSortNum(mParentThing == null ? "0" : mParentThing.ThingId, null, 0);
                    break;
                case emThingDoType.AddBelow:
                case emThingDoType.AddAbove:
                    Thing orignal = ThingSys.GetBase(mThingId, "");
                    // Mode 1 places the item above the reference sibling saved in mThingId and
                    // mode 2 below it.
                    t.SortNumber = new ThingSys().GetThingSortNum(mParentThing == null ? "0" : mParentThing.ThingId, orignal, mDoType == emThingDoType.AddAbove ? 1 : 2);
                    break;

                case emThingDoType.Edit:
                    // An edit keeps the stored sort position; Merge gets no sort number here.
                    t.SortNumber = mOldThing.SortNumber;
                    break;
            }
            switch (mDoType)
            {
                case emThingDoType.AddChild:
                case emThingDoType.CopyToOne:
                case emThingDoType.AddBelow:
                case emThingDoType.AddAbove:
                    rs = new ThingSys().Add(t);
                    break;
                case emThingDoType.Edit:
                    // The flag is set before ThingSys.Edit so that ThingSys_EventHandled skips the
                    // edit notification that follows and resets the flag, instead of reloading the
                    // form.
                    mIsOwnEdit = true;
                    rs = new ThingSys().Edit(mOldThing, t, mDoRange);
                    break;
                case emThingDoType.Merge:
                    rs = Merge(t);
                    break;

            }
            if (rs)
            {
                //更新附件库: 附件名从原html中取, 加密的正文里找不到附件 (t 已存入数据库)
                t.Body = html;
                // The attachment update runs on a background thread with isEdit true only in edit
                // mode.
                DoUpdateAnnexDb(t, mDoType == emThingDoType.Edit);
                DisMsg("保存成功");

                //后续编辑所需要的信息
                if (this.mDoType != emThingDoType.Edit)
                {
                    //添加，根据isNewAfterSave判断，保存后下个事情是否从新开始
                    if (isNewAfterSave)
                    {
                        // Save and new after an add keeps the parent and the mode, so the next
                        // save adds another item in the same place.
                        Clear(false, false);
                    }
                    else
                    {
                        // Otherwise the form switches to editing the saved draft: t becomes
                        // mOldThing, the edit-only buttons appear and the autosave timer starts
                        // for it.
                        lblTitle.Text = "编辑";
                        mDoType = emThingDoType.Edit;
                        mIsOwnEdit = false;
                        lblTitleTime.Visible = btnOut.Visible = btnOpen.Visible = lnkAddChild.Visible = true;
                        mOldThing = t;
                        // Start and end of t are passed through UtcToSoftwareTime before they
                        // become mOldThing's values.
                        mOldThing.DTStart = DateTimeSys.UtcToSoftwareTime(t.DTStart);
                        mOldThing.DTEnd = DateTimeSys.UtcToSoftwareTime(t.DTEnd);
                        //内容保存编辑器看到的原html，处理好的html在内存中处理
                        mOldThing.Body = html;
                        // The label shows the creation time of the saved draft.
                        lblTitleTime.Text = "创建于：" + DateTimeSys.ToShortDateTimeStr(mOldThing.CreateTime);
                        InitAutoSave();
                    }
                }
                else
                {
                    //编辑，根据isNewAfterSave判断， 保存后下个事情是否新事件
                    if (isNewAfterSave)
                    {
                        // Save and new while editing keeps the parent, switches to AddChild and
                        // drops the edited item.
                        Clear(false, false);
                        lblTitle.Text = "添加";
                        mDoType = emThingDoType.AddChild;
                        lblTitleTime.Visible = btnOut.Visible = btnOpen.Visible = lnkAddChild.Visible = false;
                        mOldThing = null;
                    }
                    else
                    {
                        // The saved draft with the plain body becomes the baseline for HasChange,
                        // so the next autosave only fires on further changes.
                        mOldThing = t;
                        mOldThing.DTStart = DateTimeSys.UtcToSoftwareTime(t.DTStart);
                        mOldThing.DTEnd = DateTimeSys.UtcToSoftwareTime(t.DTEnd);
                        mOldThing.Body = html;
                    }
                }
            }


            return rs;
        }

        /// <summary>
        /// The lock is static and so shared by every editor form: attachment updates from any of
        /// them run one at a time.
        /// </summary>
        private static object lockerUpdateAnnex = new object();

        /// <summary>
        /// Bundles the thing and the edit flag into the single object that ParameterizedThreadStart
        /// passes to UpdateAnnex.
        /// </summary>
        private class UpdateAnnexArg
        {
            public Thing mThing;
            public bool mIsEdit;
            public UpdateAnnexArg(Thing thing, bool isEdit)
            {
                mThing = thing;
                mIsEdit = isEdit;
            }
        }

        /// <summary>
        /// Each save starts its own thread; IsBackground means the thread does not keep the process
        /// alive when the application exits.
        /// </summary>
        private void DoUpdateAnnexDb(Thing thing, bool isEdit)
        {
            UpdateAnnexArg arg = new UpdateAnnexArg(thing, isEdit);
            System.Threading.ParameterizedThreadStart pts = new ParameterizedThreadStart(UpdateAnnex);
            System.Threading.Thread th = new Thread(pts);
            th.Name = "UpdateAnnex";
            th.Priority = ThreadPriority.Highest;
            th.IsBackground = true;
            th.Start(arg);
        }

        /// <summary>
        /// Runs on the background thread: under the shared lock it updates the attachment records
        /// and, for an encrypted thing, encrypts its attachments.
        /// </summary>
        private void UpdateAnnex(object data)
        {
            lock (lockerUpdateAnnex)
            {
                UpdateAnnexArg arg = (UpdateAnnexArg)data;
                AnnexUtil.UpdateAnnexDB(arg.mThing, arg.mIsEdit);
                if (arg.mThing.IsEncrypt)
                {
                    AnnexUtil.EncryptAnnex(arg.mThing);
                }
            }
        }

        /// <summary>
        /// Static lock for attachment encryption started by AutoSave; it is a different object from
        /// lockerUpdateAnnex.
        /// </summary>
        private static object lockerEncryptAnnex = new object();
        /// <summary>
        /// AutoSave calls this for an unchanged encrypted item that has been unlocked, on a new
        /// background thread.
        /// </summary>
        private void DoEncryptAnnex(Thing note)
        {
            ParameterizedThreadStart pts = new ParameterizedThreadStart(EncryptAnnex);
            Thread th = new Thread(pts);
            th.Name = "EncryptAnnex";
            th.Priority = ThreadPriority.Highest;
            th.IsBackground = true;
            th.Start(note);
        }
        private void EncryptAnnex(object data)
        {
            lock (lockerEncryptAnnex)
            {
                Thing note = (Thing)data;
                if (note.IsEncrypt)
                {
                    AnnexUtil.EncryptAnnex(note);
                }
            }
        }


        /// <summary>
        /// 合并两个或多个事情
        /// </summary>
        private bool Merge(Thing t)
        {
            // Each non-empty '&' entry becomes a Thing whose ThingId is the whole entry, including
            // any ",recurId" part; MergeThings receives these and the draft t.
            string[] thingIdLs = mThingId.Split('&');
            if (thingIdLs.Length < 1)
            {
                return false;
            }
            IList<Thing> noteLs = new List<Thing>();
            foreach (string recurId in thingIdLs)
            {
                if (!string.IsNullOrEmpty(recurId))
                {
                    Thing tig = new Thing();
                    tig.ThingId = recurId;
                    noteLs.Add(tig);
                }
            }

            return new ThingSys().MergeThings(noteLs, t);
        }

        /// <summary>
        /// 获取事情实体
        /// </summary>
        private Thing GetThing()
        {
            // Two sources are combined: TextThingParse reads the title text and may return null,
            // while GetSetThing reads the controls. A control value wins where it is set, and the
            // parsed title fills the gaps.
            Thing titleSet = TextThingParse.Parse(txtTitle.Text);
            Thing otherSet = GetSetThing();
            Thing t = new Thing();

            // The title comes from the parsed text, with GetSaveTitle falling back to the start of
            // the editor body.
            t.Title = GetSaveTitle(titleSet == null ? "" : titleSet.Title, otherSet.Body);
            // Picker times are used when a start is chosen; otherwise any times parsed from the
            // title text apply.
            if (otherSet.DTStart.HasValue)
            {
                t.DTStart = otherSet.DTStart;
                t.DTEnd = otherSet.DTEnd;
            }
            else
            {
                if (titleSet != null)
                {
                    t.DTStart = titleSet.DTStart;
                    t.DTEnd = titleSet.DTEnd;
                }
            }
            t.IsOften = otherSet.IsOften;
            t.IsSchedule = otherSet.IsSchedule;
            // A level above 1 on the button wins; at level 1 the parsed priority is used, so a
            // title parsed as priority 3 with the button at 1 saves 3, and a button at 2 saves 2.
            t.Priority = otherSet.Priority > 1 ? otherSet.Priority : (titleSet == null ? 1 : titleSet.Priority);
            t.ParentId = otherSet.ParentId;
            t.IsEncrypt = this.mIsEncrypt;
            // The editor body is used unless it is empty, in which case the parsed body applies.
            t.Body = !string.IsNullOrEmpty(otherSet.Body) ? otherSet.Body : (titleSet == null ? "" : titleSet.Body);

            // Control lists win when non-empty; otherwise the parsed lists are used, or null when
            // nothing was parsed.
            t.AlarmList = otherSet.AlarmList.Count > 0 ? otherSet.AlarmList : (titleSet == null ? null : titleSet.AlarmList);
            t.TagList = otherSet.TagList.Count > 0 ? otherSet.TagList : (titleSet == null ? null : titleSet.TagList);
            t.RecurRule = !string.IsNullOrEmpty(otherSet.RecurRule) ? otherSet.RecurRule : (titleSet == null ? "" : titleSet.RecurRule);
            t.setHasAlarm(t.AlarmList != null && t.AlarmList.Count > 0);
            t.setHasRemark(ThingSys.HasBody(t.Body));
            // Tag names are sorted and joined with leading and trailing commas: "work" and "home"
            // give ",home,work,". HasChange compares this string, so the order of tags on the
            // panel does not count as a change.
            if (t.TagList != null && t.TagList.Count > 0)
            {
                t.Tags = ",";
                IEnumerable<Tag> eLs = from k in t.TagList orderby k.Name select k;
                foreach (Tag tg in eLs)
                {
                    t.Tags += tg.Name + ",";
                }
            }
            return t;
        }

        /// <summary>
        /// Validation may change the pickers as a side effect: a missing end is filled in, or a
        /// proposed end is set before refusing.
        /// </summary>
        private bool ValidInput()
        {
            if (dtpStart.Value.HasValue)
            {
                if (dtpEnd.Value.HasValue)
                {
                    // Equal start and end are refused as well as a start after the end.
                    if (dtpStart.Value.Value >= dtpEnd.Value.Value)
                    {
                        dtpEnd.Focus();
                        DisMsg("保存失败！开始时间不能大于截止时间");
                        return false;
                    }
                }
                else
                {
                    // A start without an end gets 23:59 of the same day, and validation continues.
                    DateTime dt = dtpStart.Value.Value;
                    dtpEnd.Value = dt.Date.AddDays(1).AddMinutes(-1);
                }
            }
            if (!ValidAlarm())
            {
                dtpStart.Focus();
                DisMsg("保存失败！有提醒的事务必须设置起始时间");
                return false;
            }

            if (recurRule != null)
            {
                // This only happens without a start, since a set start already got an end above.
                // The proposed end is the next full hour with seconds kept: 14:37:25 gives
                // 15:00:25. The save is still refused so the user can check it.
                if (!dtpEnd.Value.HasValue)
                {
                    DateTime dt = DateTime.Now;
                    dtpEnd.Value = dt.AddHours(1).AddMinutes(-dt.Minute);
                    dtpEnd.Focus();
                    DisMsg("保存失败！循环事务必须设置第一次的起止时间");
                    return false;
                }
            }
            // Checked again on save, because the parent can also come from InitAdd or a merge.
            if (mDoType == emThingDoType.Edit && mParentThing != null)
            {
                if (new ThingSys().IsSelfOrChild(mOldThing.ThingId, mParentThing.ThingId))
                {
                    DisMsg("父事情不能是自己或自己的子孙");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 有提醒时不能只有终止日而无起始日，否则无法找到初始触发时间
        /// </summary>
        private bool ValidAlarm()
        {
            // Only alarms whose Trigger contains "-P" make a start required; other triggers, or a
            // null list, pass without one.
            bool hasPAlalrm = false;
            if (alarmList == null)
            {
                return true;
            }
            foreach (Alarm a in alarmList)
            {
                if (a.Trigger.Contains("-P"))
                {
                    hasPAlalrm = true;
                    break;
                }
            }
            if (!dtpStart.Value.HasValue && hasPAlalrm)
            {

                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取标题以外的属性
        /// </summary>
        private Thing GetSetThing()
        {
            Thing t = new Thing();
            // A null parent is stored as "0", the root id used elsewhere in this form.
            t.ParentId = mParentThing == null ? "0" : mParentThing.ThingId;
            t.DTStart = dtpStart.Value;
            t.DTEnd = dtpEnd.Value;
            t.IsOften = btnOften.Tag.ToString().Equals("1");
            t.Priority = int.Parse(btnLevel.Tag.ToString());
            // The checkbox shows the negated flag, so it is negated back here.
            t.IsSchedule = !cbxIsSchdule.Checked;
            t.IsEncrypt = this.mIsEncrypt;
            string body = ucHtmEdit.Html.Trim();
            if (body == "<br/>" || body == "<br>")
            {
                body = "";
            }

            // The editor HTML is stored as it stands, untrimmed.
            t.Body = ucHtmEdit.Html;

            // Tags are read back from the panel in display order.
            t.TagList = GetTagList();
            t.AlarmList = this.alarmList;
            // A null rule is stored as an empty string, which initEdit reads back as no
            // repetition.
            t.RecurRule = recurRule == null ? "" : recurRule.ToICalString();
            return t;
        }

        /// <summary>
        /// 如果标题为空的话，取事情内容的前30个有效文字，以文字段落，逗号句号进行截取
        /// </summary>
        /// <returns></returns>
        private string GetSaveTitle(string title, string remark)
        {
            // With an empty title, the plain text of the body is cut at the first separator found.
            // The search order is line break, space, ASCII comma, full-width comma, full-width
            // period, period, and the two semicolons. "Buy milk, eggs" gives "Buy". Only text with
            // no separator is cut to 30 characters. A separator at index 0 gives an empty title,
            // which Save refuses.
            if (title == "")
            {
                if (remark == "")
                {
                    return "";
                }
                title = Tool.Html2Text(remark);
                if (title == "")
                {
                    return "";
                }

                int index = title.IndexOf("\r\n");
                if (index < 0) { index = title.IndexOf(' '); }
                if (index < 0) { index = title.IndexOf(','); }
                if (index < 0) { index = title.IndexOf('，'); }
                if (index < 0) { index = title.IndexOf('。'); }
                if (index < 0) { index = title.IndexOf('.'); }
                if (index < 0) { index = title.IndexOf(';'); }
                if (index < 0) { index = title.IndexOf('；'); }
                title = index < 0 ? (title.Length > 30 ? title.Substring(0, 30) : title) : title.Substring(0, index);//截取文字前30个字符
            }
            return title.Trim();
        }

        #endregion

        #region 自动保存

        /// <summary>
        /// 界面数据是否有改变,只有编辑时才判断是否已改变
        /// </summary>
        private bool HasChange()
        {

            // With nothing loaded there is no baseline to compare with, so add, merge and copy
            // modes never count as changed here.
            if (mOldThing == null)
            {
                return false;//没有原始记录
            }
            // The draft is rebuilt from the controls exactly as Save would build it, and the first
            // field that differs returns true.
            Thing nt = GetThing();

            if (mOldThing.Title != nt.Title)
            {
                return true;
            }
            // The form's flag is compared, which btnEntry_Click toggles and the SetEncrypt
            // notification updates.
            if (mOldThing.IsEncrypt != this.mIsEncrypt)
            {
                return true;
            }
            if (mOldThing.ParentId != nt.ParentId)
            {
                return true;
            }
            if (mOldThing.IsSchedule != nt.IsSchedule)
            {
                return true;
            }
            if (mOldThing.IsOften != nt.IsOften)
            {
                return true;
            }
            if (mOldThing.Priority != nt.Priority)
            {
                return true;
            }

            if (mOldThing.DTStart != nt.DTStart)
            {
                return true;
            }

            if (mOldThing.DTEnd != nt.DTEnd)
            {
                return true;
            }

            if (mOldThing.Tags != nt.Tags)
            {
                return true;
            }

            // A null list against an empty one counts as unchanged; null against a non-empty list
            // counts as changed.
            if (mOldThing.AlarmList == null && nt.AlarmList != null && nt.AlarmList.Count > 0)
            {
                return true;
            }
            if (mOldThing.AlarmList != null && nt.AlarmList == null && mOldThing.AlarmList.Count > 0)
            {
                return true;
            }
            // With equal counts, the lists are taken as unchanged when every new Trigger string is
            // found among the old ones; other alarm fields are not compared.
            if (mOldThing.AlarmList != null & nt.AlarmList != null)
            {
                if (mOldThing.AlarmList.Count != nt.AlarmList.Count)
                {
                    return true;
                }
                List<string> alarmStrLs = new List<string>();
                foreach (Alarm a in mOldThing.AlarmList)
                {
                    alarmStrLs.Add(a.Trigger);
                }
                foreach (Alarm a in nt.AlarmList)
                {
                    if (!alarmStrLs.Contains(a.Trigger))
                    {
                        return true;
                    }
                }
            }

            if (mOldThing.RecurRule != nt.RecurRule)
            {
                return true;
            }

            // Both sides hold plain HTML, because SetEditHtml and Save keep mOldThing.Body
            // decrypted.
            if (mOldThing.Body != nt.Body)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 接受焦点丢失通知，自动保存时间
        /// 1、是在内容部分，接受焦点为其它窗体时才保存
        /// 2、是在标题部分，接受焦点为其它窗体时才保存
        /// 3、控制按钮时会同时二、三保存
        /// </summary>
        public void AutoSave()
        {
            // In edit mode only a detected change is saved. An unchanged encrypted item that has
            // been unlocked gets its attachments re-encrypted in the background, since SetEditHtml
            // decrypted them on opening.
            switch (this.mDoType)
            {
                case emThingDoType.Edit:
                    if (HasChange())
                    {
                        Save(true, false);
                    }
                    else
                    {
                        if (mOldThing != null && mOldThing.IsEncrypt && !panEntry.Visible)
                        {
                            DoEncryptAnnex(mOldThing);
                        }
                    }
                    break;
                case emThingDoType.Merge:
                // Every mode other than Edit, including the add modes, attempts an autosave; an
                // empty title then fails without its message.
                default:
                    Save(true, false);
                    break;
            }
        }


        /// <summary>
        /// 初始化自动保存
        /// </summary>
        private void InitAutoSave()
        {
            // The timer and its Tick handler are created once; later calls only restart it, so the
            // minute is counted again from now.
            if (tmAutoSave == null)
            {
                tmAutoSave = new System.Windows.Forms.Timer();
                tmAutoSave.Interval = 60000;
                tmAutoSave.Tag = "autoSaveOnEdit";
                tmAutoSave.Tick += new EventHandler(OnAutoSaveTick);
            }
            tmAutoSave.Stop();
            tmAutoSave.Start();
        }
        /// <summary>
        /// 每一分钟自动保存一次
        /// </summary>
        private void OnAutoSaveTick(object sender, EventArgs e)
        {
            // The timer saves only in edit mode, while the form is visible and unlocked, and only
            // when HasChange reports a difference.
            if (mDoType == emThingDoType.Edit && this.Visible && !panEntry.Visible && HasChange())
            {
                Save(true, false);
            }
        }
        #endregion

        #region 编辑器菜单事件

        private void cmsHtm_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cut and copy are enabled only when the editor has a selection.
            string strSelectText = ucHtmEdit.GetSelectHtml();
            //启用右键菜单，选中了文字时
            tsmiCopy.Enabled = tsmiCut.Enabled = !string.IsNullOrEmpty(strSelectText);

            // Normal paste accepts text or an image on the clipboard; plain-text paste needs text.
            tsmiPaste.Enabled = Clipboard.ContainsText() || Clipboard.ContainsImage();
            tsmiParseText.Enabled = Clipboard.ContainsText();
        }

        private void tsmiCut_Click(object sender, EventArgs e)
        {
            ucHtmEdit.Cut();
        }

        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            ucHtmEdit.Copy();
        }

        private void tsmiSelectAll_Click(object sender, EventArgs e)
        {
            ucHtmEdit.SelectAll();
        }

        private void tsmiPaste_Click(object sender, EventArgs e)
        {
            ucHtmEdit.Paste();
        }

        private void tsmiParseText_Click(object sender, EventArgs e)
        {
            // Pastes the clipboard text through the editor's PasteText.
            string text = Clipboard.GetText();
            ucHtmEdit.PasteText(text);
        }

        /// <summary>
        /// 拦截Ctrl + S 保存并通知，Ctrl + Q 通知
        /// </summary>
        private void ucHtmEdit_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Keys pressed inside the editor are caught here: Ctrl+S saves and then raises
            // WebBrowerCtrlSEvent, while Ctrl+Q only raises WebBrowerCtrlQEvent for the host to
            // handle.
            switch (e.KeyCode)
            {
                case Keys.S:
                    if (e.Control)
                    {
                        Save(false, false);
                        if (WebBrowerCtrlSEvent != null)
                        {
                            WebBrowerCtrlSEvent(this, EventArgs.Empty);
                        }
                    }
                    break;
                case Keys.Q:
                    if (e.Control)
                    {
                        if (WebBrowerCtrlQEvent != null)
                        {
                            WebBrowerCtrlQEvent(this, EventArgs.Empty);
                        }
                    }
                    break;
            }

        }
        /// <summary>
        /// Ctrl + S
        /// </summary>
        public event EventHandler WebBrowerCtrlSEvent;
        /// <summary>
        /// Ctrl + Q
        /// </summary>
        public event EventHandler WebBrowerCtrlQEvent;

        private void tsmiOut_Click(object sender, EventArgs e)
        {
            OutWord();
        }

        private void tsmiPdf_Click(object sender, EventArgs e)
        {
            OutPdf();
        }

        private void tsmiOutEmail_Click(object sender, EventArgs e)
        {
            OutEmail();
        }
        #endregion

        #region 分享

        /// <summary>
        /// 导出Pdf格式
        /// </summary>
        public void OutPdf()
        {
            // Export needs an unlocked item and a non-empty body; the file name comes from the
            // title through GetFileName.
            if (panEntry.Visible)
            {
                DisMsg("解密后才可导出", 3);
                return;
            }

            string strHtml = ucHtmEdit.Html;
            if (string.IsNullOrEmpty(strHtml))
            {
                DisMsg("没有内容需要导出", 3);
                return;
            }

            string fileName = GetFileName() + ".pdf";
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.DefaultExt = "pdf";
            dlg.FileName = fileName;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The progress message is shown for 60 units while the conversion runs, and the result
            // message below follows it.
            DisMsg("正在导出...", 60);

            ShareHelper sh = new ShareHelper();
            StringBuilder html = new StringBuilder(sh.GetHtml(strHtml, this.txtTitle.Text));

            // For free users a footer from ShareHelper is appended before conversion.
            if (UserVerify.IsFreeUser)
            {
                html.Append(sh.GetBottomHtml());
            }

            bool rs = sh.Html2Pdf(html.ToString(), dlg.FileName);

            // Html2Pdf reports failure through its result, which picks the message suggesting a
            // Word export instead.
            DisMsg(rs ? "导出成功" : "导出失败，内容中含有非标准Html，请尝试导出为Word", 3);

        }

        public void OutEmail()
        {
            if (panEntry.Visible)
            {
                DisMsg("解密后才可导出", 3);
                return;
            }

            // Without a configured mail server, the settings dialog opens on page 2 and the method
            // returns; the user has to start the send again.
            if (!EmailSys.GetInstance().IsSet)
            {
                MessageBoxMy.WinMsg(this, "您还未设置用于发送邮件的邮件服务器，请设置", MessageBoxIcon.Information);
                new Admin.FrmSet(2).ShowDialog(this);
                return;
            }

            string strHtml = ucHtmEdit.Html;
            // Free users get the same footer as in the file exports, added to the mail body.
            if (UserVerify.IsFreeUser)
            {
                strHtml += new ShareHelper().GetBottomHtml();
            }
            FrmEmail frm = new FrmEmail(txtTitle.Text, strHtml);
            frm.ShowDialog(this);
        }


        /// <summary>
        /// 导出到Word，需要电脑上安装Office
        /// </summary>
        public void OutWord()
        {
            if (panEntry.Visible)
            {
                DisMsg("解密后才可导出", 3);
                return;
            }

            string strHtml = ucHtmEdit.Html;
            if (string.IsNullOrEmpty(strHtml))
            {
                DisMsg("没有内容需要导出", 3);
                return;
            }
            // The same title-based name is used for the temporary web file and for the suggested
            // .doc name.
            string fileName = GetFileName();
            string wordFileName = fileName + ".doc";
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.DefaultExt = "doc";
            dlg.FileName = wordFileName;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            DisMsg("正在导出...", 60);
            ShareHelper sh = new ShareHelper();
            // The body is wrapped in a complete HTML page with a font, size and line height before
            // conversion.
            StringBuilder html = new StringBuilder("<html><head></head>"+
                "<body style=\"font-size:14px; font-family:Microsoft YaHei;line-height:18px;\">");
            html.Append(sh.GetWordHtml(strHtml, this.txtTitle.Text));

            if (UserVerify.IsFreeUser)
            {
                html.Append(sh.GetBottomHtml());
            }
            html.Append("</body></html>");

            // The HTML is written to a web file first, and Htm2Wrod converts that file into the
            // chosen path.
            string wordHtmlFile = sh.ToWebFile(fileName, html.ToString());
            bool rs;
            // Any exception from the conversion is reported as Word not being installed.
            try
            {
                rs = sh.Htm2Wrod(wordHtmlFile, dlg.FileName);
                DisMsg(rs ? "导出成功" : "导出失败", 3);

            }
            catch
            {
                DisMsg("导出失败,导出word，本机必须按照有Ms Word 软件", 3);
            }

        }

        /// <summary>
        /// 获取导出文件的名称
        /// </summary>
        private string GetFileName()
        {
            // The trimmed title is used, falling back to the loaded item's title, and
            // ShareHelper.FileNameFilter then cleans it for use as a file name.
            string fileName = txtTitle.Text.Trim();
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = mOldThing.Title;
            }
            return ShareHelper.FileNameFilter(fileName);
        }

        private void AnnexSync_ReDownLoadAnnexCompleted(ThingHandleArgs arg)
        {

            // Only a completion for the item being edited counts, and the editor is refreshed once
            // until SetEditHtml resets the counter.
            if (mDoType == emThingDoType.Edit)
            {
                if (arg.thing != null && arg.thing.ThingId == mOldThing.ThingId)
                {
                    if (mReDownLoadAnnexCount > 0)
                    {
                        return;
                    }
                    ucHtmEdit.Refresh();
                    mReDownLoadAnnexCount++;
                }
            }
        }


        /// <summary>
        /// 重新下载附件
        /// </summary>
        private void btnRedownBodyAnnex_Click(object sender, EventArgs e)
        {
            ClosePopup();

            if (mOldThing == null)
            {
                return;
            }
            // The result arrives later through AnnexSync_ReDownLoadAnnexCompleted, which refreshes
            // the editor.
            Tool.DisFrmMsg("重新下载附件...", this.FindForm());
            AnnexSync.GetInstance().ReDownloadAnnex(mOldThing);
        }

        private void panTop_Leave(object sender, EventArgs e)
        {
            // The timer is created on first use; both Leave and Click on panTop start it, so
            // popups close 300 ms later.
            if (mClosePopupTimer == null)
            {
                mClosePopupTimer = new System.Windows.Forms.Timer();
                mClosePopupTimer.Interval = 300;
                mClosePopupTimer.Tag = "mClosePopupTimer";
                mClosePopupTimer.Tick += new EventHandler(mClosePopupTimer_Tick);
            }
            mClosePopupTimer.Start();
        }

        private void mClosePopupTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once for each start.
            mClosePopupTimer.Stop();
            ClosePopup();
        }


        #endregion

        #region 加解密
        
        /// <summary>
        /// 解密
        /// </summary>
        private void btnDecode_Click(object sender, EventArgs e)
        {
            // When the password check fails the cover stays; on success it is hidden and the
            // decrypted body is loaded into the editor.
            if (!ThingHelper.VaildNotePw(this))
            {
                return;
            }
            this.panEntry.Visible = false;
            SetEditHtml();

        }

        private void SetIsEncrty()
        {
            // Only the lock icon changes; the body is encrypted in Save according to mIsEncrypt.
            btnEntry.Image = mIsEncrypt ? Properties.Resources.lock_1 : Properties.Resources.lock_b;
        }

        /// <summary>
        /// 加密
        /// </summary>
        private void btnEntry_Click(object sender, EventArgs e)
        {
            // Toggling needs an encryption password to be set; only the flag and icon change, and
            // the stored item changes on the next save.
            if (!ThingHelper.IsSetEncrityPw(this))
            {
                return;
            }
            this.mIsEncrypt = !this.mIsEncrypt;
            SetIsEncrty();
        }

        #endregion

        #region 响应通知事件

        /// <summary>
        /// Reacts to changes made elsewhere. An edit or alarm change to the loaded item reloads it,
        /// except the first notification after this form's own save, which is consumed through
        /// mIsOwnEdit. Recycling, reverting, encrypting all and folder edits reload regardless of
        /// which item they concern.
        /// </summary>
        private void ThingSys_EventHandled(ThingHandleArgs arg)
        {
            switch (arg.handleType)
            {
                case emThingHandleType.Add:
                    break;
                case emThingHandleType.Edit:
                case emThingHandleType.SetAlarm:
                    if (mIsOwnEdit)
                    {
                        mIsOwnEdit = false;
                    }
                    else if (arg.thing.Equals(mOldThing))
                    {
                        // Reloading discards any unsaved changes in the form and reads the stored
                        // record again.
                        InitEdit(mOldThing, this.mDoRange);
                    }
                    break;
                case emThingHandleType.ToRecycle:
                case emThingHandleType.Revert:
                case emThingHandleType.SetEncryptAll:
                    // When nothing is loaded, InitEdit clears the form and leaves it in AddChild
                    // mode.
                    InitEdit(mOldThing, this.mDoRange);
                    break;
                case emThingHandleType.SetEncrypt:
                    if (mOldThing == null)
                    {
                        break;
                    }
                    // The base record is read again to pick up the current encryption flag; when
                    // it differs, the form's flag and icon follow it.
                    Thing t = ThingSys.GetBase(mOldThing.ThingId, mOldThing.RecurId);
                    if (t == null)
                    {
                        break;
                    }
                    if (mOldThing.IsEncrypt != t.IsEncrypt)
                    {
                        mOldThing.IsEncrypt = t.IsEncrypt;
                        this.mIsEncrypt = t.IsEncrypt;
                        SetIsEncrty();
                    }
                    break;
                case emThingHandleType.FolderEdit:
                    InitEdit(mOldThing, this.mDoRange);
                    break;
            }
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Holds the menus and tooltip so that Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip cmsLevel;
        private System.Windows.Forms.ContextMenuStrip cmsOut;
        private System.Windows.Forms.ToolStripMenuItem tsmiPdf;
        private System.Windows.Forms.ContextMenuStrip cmsHtm;
        private System.Windows.Forms.ToolStripMenuItem tsmiCut;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiSelectAll;
        private System.Windows.Forms.ToolStripMenuItem tsmiPaste;
        private System.Windows.Forms.ToolStripMenuItem tsmiParseText;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panTop;
        private System.Windows.Forms.LinkLabel lnkSaveAndClear;
        private System.Windows.Forms.Label lblTitleTime;
        private System.Windows.Forms.LinkLabel lnkAddChild;
        private System.Windows.Forms.Button btnInfo;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnOut;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnSave;
        /// <summary>
        /// Title box with its own popup and quick-input parsing; its text is read through
        /// TextThingParse in GetThing.
        /// </summary>
        private UcThingTextBox txtTitle;
        private System.Windows.Forms.FlowLayoutPanel panSetMain;
        private System.Windows.Forms.Button btnOften;
        private System.Windows.Forms.Button btnLevel;
        private System.Windows.Forms.Button btnParent;
        /// <summary>
        /// Flow panel whose first child is btnTag; SetTag and GetTagList treat every later child as
        /// a tag.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel panTag;
        private System.Windows.Forms.Button btnTag;
        private System.Windows.Forms.CheckBox cbxIsSchdule;
        private System.Windows.Forms.Panel panDate;
        private System.Windows.Forms.Panel panTime;
        /// <summary>
        /// Nullable pickers; their ValueChanged handlers keep start before end unless isInit is
        /// true.
        /// </summary>
        private MyDateTimePicker dtpEnd;
        private MyDateTimePicker dtpStart;
        private System.Windows.Forms.Button btnTime;
        private System.Windows.Forms.Panel panInfo;
        private System.Windows.Forms.Label lblFinishTime;
        private System.Windows.Forms.Label lblModifyTime;
        private System.Windows.Forms.Label lblCreateTime;
        private System.Windows.Forms.Panel panTimeSet;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// These two boxes choose which of start and end the postpone links move; both start
        /// checked.
        /// </summary>
        private System.Windows.Forms.CheckBox chkStart;
        private System.Windows.Forms.CheckBox chkEnd;
        private System.Windows.Forms.Button btnRecur;
        private System.Windows.Forms.Button btnAlarm;
        private UcHtmlEdit ucHtmEdit;
        private System.Windows.Forms.Panel panTitle;
        private System.Windows.Forms.Panel panTimeAlarm;
        private System.Windows.Forms.ToolStripMenuItem tsmiOutEmail;
        private System.Windows.Forms.Button btnRedownBodyAnnex;
        private System.Windows.Forms.Label lblWordCount;
        private System.Windows.Forms.Button btnEntry;
        /// <summary>
        /// Cover shown over an encrypted item until btnDecode succeeds; Save and the exports check
        /// its visibility.
        /// </summary>
        private System.Windows.Forms.Panel panEntry;
        private System.Windows.Forms.Button btnDecode;

        /// <summary>
        /// Builds and lays out the controls. The preset links carry Tags for lnkThis_LinkClicked
        /// and lnkPostpone_LinkClicked, and the level items carry "1" to "5". btnTag becomes
        /// panTag's first child, and KeyPreview lets FrmThingEdit_KeyDown see Ctrl+S.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblWordCount = new System.Windows.Forms.Label();
            this.btnRedownBodyAnnex = new System.Windows.Forms.Button();
            this.lblFinishTime = new System.Windows.Forms.Label();
            this.lblModifyTime = new System.Windows.Forms.Label();
            this.lblCreateTime = new System.Windows.Forms.Label();
            this.panTimeAlarm = new System.Windows.Forms.Panel();
            this.btnRecur = new System.Windows.Forms.Button();
            this.btnAlarm = new System.Windows.Forms.Button();
            this.panDate = new System.Windows.Forms.Panel();
            this.panTime = new System.Windows.Forms.Panel();
            this.dtpStart = new MyDateTimePicker();
            this.dtpEnd = new MyDateTimePicker();
            this.btnTime = new System.Windows.Forms.Button();
            this.panTitle = new System.Windows.Forms.Panel();
            this.txtTitle = new UcThingTextBox();
            this.cmsLevel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsOut = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOutEmail = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsHtm = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiParseText = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cbxIsSchdule = new System.Windows.Forms.CheckBox();
            this.btnOften = new System.Windows.Forms.Button();
            this.btnEntry = new System.Windows.Forms.Button();
            this.btnLevel = new System.Windows.Forms.Button();
            this.btnParent = new System.Windows.Forms.Button();
            this.btnTag = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnOut = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.panTop = new System.Windows.Forms.Panel();
            this.lnkSaveAndClear = new System.Windows.Forms.LinkLabel();
            this.lblTitleTime = new System.Windows.Forms.Label();
            this.lnkAddChild = new System.Windows.Forms.LinkLabel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnInfo = new System.Windows.Forms.Button();
            this.panSetMain = new System.Windows.Forms.FlowLayoutPanel();
            this.panTag = new System.Windows.Forms.FlowLayoutPanel();
            this.panInfo = new System.Windows.Forms.Panel();
            this.panTimeSet = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkStart = new System.Windows.Forms.CheckBox();
            this.chkEnd = new System.Windows.Forms.CheckBox();
            this.panEntry = new System.Windows.Forms.Panel();
            this.btnDecode = new System.Windows.Forms.Button();
            this.ucHtmEdit = new UcHtmlEdit();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Panel panel2 = new System.Windows.Forms.Panel();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.LinkLabel linkLabel17 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel16 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel15 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel14 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel1 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel2 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel18 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel19 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel20 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel5 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel4 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel3 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel13 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel12 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel11 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel10 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel9 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel7 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel8 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel6 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.Button btnTimeClose = new System.Windows.Forms.Button();
            System.Windows.Forms.ToolStripMenuItem tsmiLev1 = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem tsmiLev2 = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem tsmiLev3 = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem tsmiLev4 = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem tsmiLev5 = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem tsmiOut = new System.Windows.Forms.ToolStripMenuItem();
            panel2.SuspendLayout();
            this.panTimeAlarm.SuspendLayout();
            this.panDate.SuspendLayout();
            this.panTime.SuspendLayout();
            this.panTitle.SuspendLayout();
            this.cmsLevel.SuspendLayout();
            this.cmsOut.SuspendLayout();
            this.cmsHtm.SuspendLayout();
            this.panTop.SuspendLayout();
            this.panSetMain.SuspendLayout();
            this.panTag.SuspendLayout();
            this.panInfo.SuspendLayout();
            this.panTimeSet.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panEntry.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(126, 3);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(10, 12);
            label3.TabIndex = 3;
            label3.Text = "~";
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.White;
            panel2.Controls.Add(this.lblWordCount);
            panel2.Controls.Add(this.btnRedownBodyAnnex);
            panel2.Controls.Add(this.lblFinishTime);
            panel2.Controls.Add(this.lblModifyTime);
            panel2.Controls.Add(this.lblCreateTime);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.ForeColor = System.Drawing.Color.Black;
            panel2.Location = new System.Drawing.Point(1, 1);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(188, 117);
            panel2.TabIndex = 0;
            // 
            // lblWordCount
            // 
            this.lblWordCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblWordCount.BackColor = System.Drawing.Color.Transparent;
            this.lblWordCount.Location = new System.Drawing.Point(12, 72);
            this.lblWordCount.Name = "lblWordCount";
            this.lblWordCount.Size = new System.Drawing.Size(164, 19);
            this.lblWordCount.TabIndex = 6;
            this.lblWordCount.Text = "lblWordCount";
            this.lblWordCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRedownBodyAnnex
            // 
            this.btnRedownBodyAnnex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRedownBodyAnnex.BackColor = System.Drawing.Color.Transparent;
            this.btnRedownBodyAnnex.FlatAppearance.BorderSize = 0;
            this.btnRedownBodyAnnex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRedownBodyAnnex.Location = new System.Drawing.Point(15, 91);
            this.btnRedownBodyAnnex.Margin = new System.Windows.Forms.Padding(0);
            this.btnRedownBodyAnnex.Name = "btnRedownBodyAnnex";
            this.btnRedownBodyAnnex.Size = new System.Drawing.Size(154, 22);
            this.btnRedownBodyAnnex.TabIndex = 3;
            this.btnRedownBodyAnnex.Text = "重新下载内容中附件";
            this.toolTip1.SetToolTip(this.btnRedownBodyAnnex, "当内容中图片异常时，可尝试重新同步下载");
            this.btnRedownBodyAnnex.UseVisualStyleBackColor = false;
            this.btnRedownBodyAnnex.Click += new System.EventHandler(this.btnRedownBodyAnnex_Click);
            // 
            // lblFinishTime
            // 
            this.lblFinishTime.AutoSize = true;
            this.lblFinishTime.ForeColor = System.Drawing.Color.Black;
            this.lblFinishTime.Location = new System.Drawing.Point(13, 54);
            this.lblFinishTime.Name = "lblFinishTime";
            this.lblFinishTime.Size = new System.Drawing.Size(68, 17);
            this.lblFinishTime.TabIndex = 2;
            this.lblFinishTime.Text = "完成时间：";
            // 
            // lblModifyTime
            // 
            this.lblModifyTime.AutoSize = true;
            this.lblModifyTime.ForeColor = System.Drawing.Color.Black;
            this.lblModifyTime.Location = new System.Drawing.Point(13, 32);
            this.lblModifyTime.Name = "lblModifyTime";
            this.lblModifyTime.Size = new System.Drawing.Size(68, 17);
            this.lblModifyTime.TabIndex = 1;
            this.lblModifyTime.Text = "最后更改：";
            // 
            // lblCreateTime
            // 
            this.lblCreateTime.AutoSize = true;
            this.lblCreateTime.ForeColor = System.Drawing.Color.Black;
            this.lblCreateTime.Location = new System.Drawing.Point(13, 10);
            this.lblCreateTime.Name = "lblCreateTime";
            this.lblCreateTime.Size = new System.Drawing.Size(68, 17);
            this.lblCreateTime.TabIndex = 0;
            this.lblCreateTime.Text = "创建时间：";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(16, 65);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(32, 17);
            label1.TabIndex = 44;
            label1.Text = "推迟";
            // 
            // linkLabel17
            // 
            linkLabel17.AutoSize = true;
            linkLabel17.Location = new System.Drawing.Point(71, 110);
            linkLabel17.Name = "linkLabel17";
            linkLabel17.Size = new System.Drawing.Size(32, 17);
            linkLabel17.TabIndex = 41;
            linkLabel17.TabStop = true;
            linkLabel17.Tag = "1mm";
            linkLabel17.Text = "一月";
            linkLabel17.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPostpone_LinkClicked);
            // 
            // linkLabel16
            // 
            linkLabel16.AutoSize = true;
            linkLabel16.Location = new System.Drawing.Point(16, 110);
            linkLabel16.Name = "linkLabel16";
            linkLabel16.Size = new System.Drawing.Size(32, 17);
            linkLabel16.TabIndex = 40;
            linkLabel16.TabStop = true;
            linkLabel16.Tag = "7d";
            linkLabel16.Text = "一周";
            linkLabel16.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPostpone_LinkClicked);
            // 
            // linkLabel15
            // 
            linkLabel15.AutoSize = true;
            linkLabel15.Location = new System.Drawing.Point(236, 87);
            linkLabel15.Name = "linkLabel15";
            linkLabel15.Size = new System.Drawing.Size(32, 17);
            linkLabel15.TabIndex = 39;
            linkLabel15.TabStop = true;
            linkLabel15.Tag = "5d";
            linkLabel15.Text = "五天";
            linkLabel15.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPostpone_LinkClicked);
            // 
            // linkLabel14
            // 
            linkLabel14.AutoSize = true;
            linkLabel14.Location = new System.Drawing.Point(181, 87);
            linkLabel14.Name = "linkLabel14";
            linkLabel14.Size = new System.Drawing.Size(32, 17);
            linkLabel14.TabIndex = 38;
            linkLabel14.TabStop = true;
            linkLabel14.Tag = "4d";
            linkLabel14.Text = "四天";
            linkLabel14.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPostpone_LinkClicked);
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.Location = new System.Drawing.Point(16, 87);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new System.Drawing.Size(32, 17);
            linkLabel1.TabIndex = 35;
            linkLabel1.TabStop = true;
            linkLabel1.Tag = "1d";
            linkLabel1.Text = "一天";
            linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPostpone_LinkClicked);
            // 
            // linkLabel2
            // 
            linkLabel2.AutoSize = true;
            linkLabel2.Location = new System.Drawing.Point(71, 87);
            linkLabel2.Name = "linkLabel2";
            linkLabel2.Size = new System.Drawing.Size(32, 17);
            linkLabel2.TabIndex = 36;
            linkLabel2.TabStop = true;
            linkLabel2.Tag = "2d";
            linkLabel2.Text = "两天";
            linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPostpone_LinkClicked);
            // 
            // linkLabel18
            // 
            linkLabel18.AutoSize = true;
            linkLabel18.Location = new System.Drawing.Point(126, 87);
            linkLabel18.Name = "linkLabel18";
            linkLabel18.Size = new System.Drawing.Size(32, 17);
            linkLabel18.TabIndex = 37;
            linkLabel18.TabStop = true;
            linkLabel18.Tag = "3d";
            linkLabel18.Text = "三天";
            linkLabel18.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPostpone_LinkClicked);
            // 
            // linkLabel19
            // 
            linkLabel19.AutoSize = true;
            linkLabel19.Location = new System.Drawing.Point(126, 110);
            linkLabel19.Name = "linkLabel19";
            linkLabel19.Size = new System.Drawing.Size(44, 17);
            linkLabel19.TabIndex = 42;
            linkLabel19.TabStop = true;
            linkLabel19.Tag = "1w";
            linkLabel19.Text = "到下周";
            linkLabel19.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPostpone_LinkClicked);
            // 
            // linkLabel20
            // 
            linkLabel20.AutoSize = true;
            linkLabel20.Location = new System.Drawing.Point(224, 110);
            linkLabel20.Name = "linkLabel20";
            linkLabel20.Size = new System.Drawing.Size(44, 17);
            linkLabel20.TabIndex = 43;
            linkLabel20.TabStop = true;
            linkLabel20.Tag = "1m";
            linkLabel20.Text = "到下月";
            linkLabel20.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPostpone_LinkClicked);
            // 
            // linkLabel5
            // 
            linkLabel5.AutoSize = true;
            linkLabel5.Location = new System.Drawing.Point(126, 14);
            linkLabel5.Name = "linkLabel5";
            linkLabel5.Size = new System.Drawing.Size(32, 17);
            linkLabel5.TabIndex = 32;
            linkLabel5.TabStop = true;
            linkLabel5.Tag = "0d~1d";
            linkLabel5.Text = "今明";
            linkLabel5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel4
            // 
            linkLabel4.AutoSize = true;
            linkLabel4.LinkColor = System.Drawing.Color.Maroon;
            linkLabel4.Location = new System.Drawing.Point(15, 134);
            linkLabel4.Name = "linkLabel4";
            linkLabel4.Size = new System.Drawing.Size(56, 17);
            linkLabel4.TabIndex = 31;
            linkLabel4.TabStop = true;
            linkLabel4.Tag = "1y";
            linkLabel4.Text = "清除时间";
            linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClearTime_LinkClicked);
            // 
            // linkLabel3
            // 
            linkLabel3.AutoSize = true;
            linkLabel3.Location = new System.Drawing.Point(91, 39);
            linkLabel3.Name = "linkLabel3";
            linkLabel3.Size = new System.Drawing.Size(32, 17);
            linkLabel3.TabIndex = 30;
            linkLabel3.TabStop = true;
            linkLabel3.Tag = "0m";
            linkLabel3.Text = "本月";
            linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel13
            // 
            linkLabel13.AutoSize = true;
            linkLabel13.Location = new System.Drawing.Point(164, 14);
            linkLabel13.Name = "linkLabel13";
            linkLabel13.Size = new System.Drawing.Size(32, 17);
            linkLabel13.TabIndex = 27;
            linkLabel13.TabStop = true;
            linkLabel13.Tag = "1d~2d";
            linkLabel13.Text = "明后";
            linkLabel13.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel12
            // 
            linkLabel12.AutoSize = true;
            linkLabel12.Location = new System.Drawing.Point(15, 39);
            linkLabel12.Name = "linkLabel12";
            linkLabel12.Size = new System.Drawing.Size(32, 17);
            linkLabel12.TabIndex = 26;
            linkLabel12.TabStop = true;
            linkLabel12.Tag = "0w";
            linkLabel12.Text = "本周";
            linkLabel12.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel11
            // 
            linkLabel11.AutoSize = true;
            linkLabel11.Location = new System.Drawing.Point(91, 14);
            linkLabel11.Name = "linkLabel11";
            linkLabel11.Size = new System.Drawing.Size(32, 17);
            linkLabel11.TabIndex = 25;
            linkLabel11.TabStop = true;
            linkLabel11.Tag = "2d";
            linkLabel11.Text = "后天";
            linkLabel11.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel10
            // 
            linkLabel10.AutoSize = true;
            linkLabel10.Location = new System.Drawing.Point(52, 14);
            linkLabel10.Name = "linkLabel10";
            linkLabel10.Size = new System.Drawing.Size(32, 17);
            linkLabel10.TabIndex = 24;
            linkLabel10.TabStop = true;
            linkLabel10.Tag = "1d";
            linkLabel10.Text = "明天";
            linkLabel10.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel9
            // 
            linkLabel9.AutoSize = true;
            linkLabel9.Location = new System.Drawing.Point(126, 39);
            linkLabel9.Name = "linkLabel9";
            linkLabel9.Size = new System.Drawing.Size(32, 17);
            linkLabel9.TabIndex = 23;
            linkLabel9.TabStop = true;
            linkLabel9.Tag = "1m";
            linkLabel9.Text = "下月";
            linkLabel9.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel7
            // 
            linkLabel7.AutoSize = true;
            linkLabel7.Location = new System.Drawing.Point(204, 14);
            linkLabel7.Name = "linkLabel7";
            linkLabel7.Size = new System.Drawing.Size(44, 17);
            linkLabel7.TabIndex = 21;
            linkLabel7.TabStop = true;
            linkLabel7.Tag = "0d~2d";
            linkLabel7.Text = "今明后";
            linkLabel7.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel8
            // 
            linkLabel8.AutoSize = true;
            linkLabel8.Location = new System.Drawing.Point(51, 39);
            linkLabel8.Name = "linkLabel8";
            linkLabel8.Size = new System.Drawing.Size(32, 17);
            linkLabel8.TabIndex = 22;
            linkLabel8.TabStop = true;
            linkLabel8.Tag = "1w";
            linkLabel8.Text = "下周";
            linkLabel8.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel6
            // 
            linkLabel6.AutoSize = true;
            linkLabel6.Location = new System.Drawing.Point(15, 14);
            linkLabel6.Name = "linkLabel6";
            linkLabel6.Size = new System.Drawing.Size(32, 17);
            linkLabel6.TabIndex = 20;
            linkLabel6.TabStop = true;
            linkLabel6.Tag = "0d";
            linkLabel6.Text = "今天";
            linkLabel6.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // btnTimeClose
            // 
            btnTimeClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnTimeClose.FlatAppearance.BorderColor = System.Drawing.Color.White;
            btnTimeClose.FlatAppearance.BorderSize = 0;
            btnTimeClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnTimeClose.Image = Properties.Resources.close;
            btnTimeClose.Location = new System.Drawing.Point(254, 4);
            btnTimeClose.Name = "btnTimeClose";
            btnTimeClose.Size = new System.Drawing.Size(25, 22);
            btnTimeClose.TabIndex = 3;
            btnTimeClose.UseVisualStyleBackColor = true;
            btnTimeClose.Click += new System.EventHandler(this.btnTimeClose_Click);
            // 
            // tsmiLev1
            // 
            tsmiLev1.Image = Properties.Resources.lev1;
            tsmiLev1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev1.Name = "tsmiLev1";
            tsmiLev1.Size = new System.Drawing.Size(107, 22);
            tsmiLev1.Tag = "1";
            tsmiLev1.Text = "级别1";
            tsmiLev1.Click += new System.EventHandler(this.tsmiLev_Click);
            // 
            // tsmiLev2
            // 
            tsmiLev2.Image = Properties.Resources.lev2;
            tsmiLev2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev2.Name = "tsmiLev2";
            tsmiLev2.Size = new System.Drawing.Size(107, 22);
            tsmiLev2.Tag = "2";
            tsmiLev2.Text = "级别2";
            tsmiLev2.Click += new System.EventHandler(this.tsmiLev_Click);
            // 
            // tsmiLev3
            // 
            tsmiLev3.Image = Properties.Resources.lev3;
            tsmiLev3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev3.Name = "tsmiLev3";
            tsmiLev3.Size = new System.Drawing.Size(107, 22);
            tsmiLev3.Tag = "3";
            tsmiLev3.Text = "级别3";
            tsmiLev3.Click += new System.EventHandler(this.tsmiLev_Click);
            // 
            // tsmiLev4
            // 
            tsmiLev4.Image = Properties.Resources.lev4;
            tsmiLev4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev4.Name = "tsmiLev4";
            tsmiLev4.Size = new System.Drawing.Size(107, 22);
            tsmiLev4.Tag = "4";
            tsmiLev4.Text = "级别4";
            tsmiLev4.Click += new System.EventHandler(this.tsmiLev_Click);
            // 
            // tsmiLev5
            // 
            tsmiLev5.Image = Properties.Resources.lev5;
            tsmiLev5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev5.Name = "tsmiLev5";
            tsmiLev5.Size = new System.Drawing.Size(107, 22);
            tsmiLev5.Tag = "5";
            tsmiLev5.Text = "级别5";
            tsmiLev5.Click += new System.EventHandler(this.tsmiLev_Click);
            // 
            // tsmiOut
            // 
            tsmiOut.Image = Properties.Resources.export;
            tsmiOut.Name = "tsmiOut";
            tsmiOut.Size = new System.Drawing.Size(149, 26);
            tsmiOut.Text = "导出到Word";
            tsmiOut.ToolTipText = "本机必须安装有Ms Word 软件";
            tsmiOut.Click += new System.EventHandler(this.tsmiOut_Click);
            // 
            // panTimeAlarm
            // 
            this.panTimeAlarm.Controls.Add(this.btnRecur);
            this.panTimeAlarm.Controls.Add(this.btnAlarm);
            this.panTimeAlarm.Controls.Add(this.panDate);
            this.panTimeAlarm.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTimeAlarm.Location = new System.Drawing.Point(0, 89);
            this.panTimeAlarm.Name = "panTimeAlarm";
            this.panTimeAlarm.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.panTimeAlarm.Size = new System.Drawing.Size(775, 25);
            this.panTimeAlarm.TabIndex = 15;
            // 
            // btnRecur
            // 
            this.btnRecur.AutoSize = true;
            this.btnRecur.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnRecur.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnRecur.FlatAppearance.BorderSize = 0;
            this.btnRecur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecur.ForeColor = System.Drawing.Color.Black;
            this.btnRecur.Image = Properties.Resources.cycle;
            this.btnRecur.Location = new System.Drawing.Point(355, 0);
            this.btnRecur.Margin = new System.Windows.Forms.Padding(0);
            this.btnRecur.MaximumSize = new System.Drawing.Size(200, 30);
            this.btnRecur.Name = "btnRecur";
            this.btnRecur.Size = new System.Drawing.Size(30, 25);
            this.btnRecur.TabIndex = 10;
            this.btnRecur.TabStop = false;
            this.btnRecur.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRecur.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnRecur, "设置重复周期事情");
            this.btnRecur.UseVisualStyleBackColor = true;
            this.btnRecur.Click += new System.EventHandler(this.btnRecur_Click);
            // 
            // btnAlarm
            // 
            this.btnAlarm.AutoSize = true;
            this.btnAlarm.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAlarm.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnAlarm.FlatAppearance.BorderSize = 0;
            this.btnAlarm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlarm.ForeColor = System.Drawing.Color.Black;
            this.btnAlarm.Image = Properties.Resources.alarm16;
            this.btnAlarm.Location = new System.Drawing.Point(325, 0);
            this.btnAlarm.Margin = new System.Windows.Forms.Padding(0);
            this.btnAlarm.MaximumSize = new System.Drawing.Size(150, 30);
            this.btnAlarm.Name = "btnAlarm";
            this.btnAlarm.Size = new System.Drawing.Size(30, 25);
            this.btnAlarm.TabIndex = 9;
            this.btnAlarm.TabStop = false;
            this.btnAlarm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAlarm.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnAlarm, "设置提醒");
            this.btnAlarm.UseVisualStyleBackColor = true;
            this.btnAlarm.Click += new System.EventHandler(this.btnAlarm_Click);
            // 
            // panDate
            // 
            this.panDate.Controls.Add(this.panTime);
            this.panDate.Controls.Add(this.btnTime);
            this.panDate.Dock = System.Windows.Forms.DockStyle.Left;
            this.panDate.Location = new System.Drawing.Point(5, 0);
            this.panDate.Name = "panDate";
            this.panDate.Size = new System.Drawing.Size(320, 25);
            this.panDate.TabIndex = 7;
            // 
            // panTime
            // 
            this.panTime.Controls.Add(this.dtpStart);
            this.panTime.Controls.Add(this.dtpEnd);
            this.panTime.Controls.Add(label3);
            this.panTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panTime.Location = new System.Drawing.Point(55, 0);
            this.panTime.Name = "panTime";
            this.panTime.Size = new System.Drawing.Size(265, 25);
            this.panTime.TabIndex = 2;
            // 
            // dtpStart
            // 
            this.dtpStart.AllowNull = true;
            this.dtpStart.BackColor = System.Drawing.Color.Transparent;
            this.dtpStart.BorderColor = System.Drawing.Color.Transparent;
            this.dtpStart.BorderColorHover = System.Drawing.Color.FromArgb(164, 200, 239);
            this.dtpStart.DefaultHour = 9;
            this.dtpStart.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.dtpStart.Location = new System.Drawing.Point(3, 3);
            this.dtpStart.Margin = new System.Windows.Forms.Padding(4);
            this.dtpStart.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.dtpStart.MinDate = new System.DateTime(0L);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Padding = new System.Windows.Forms.Padding(1);
            this.dtpStart.Size = new System.Drawing.Size(120, 20);
            this.dtpStart.TabIndex = 2;
            this.dtpStart.TabStop = false;
            this.dtpStart.Value = null;
            this.dtpStart.ValueChanged += new System.EventHandler(this.dtpStart_ValueChanged);
            // 
            // dtpEnd
            // 
            this.dtpEnd.AllowNull = true;
            this.dtpEnd.BackColor = System.Drawing.Color.Transparent;
            this.dtpEnd.BorderColor = System.Drawing.Color.Transparent;
            this.dtpEnd.BorderColorHover = System.Drawing.Color.FromArgb(164, 200, 239);
            this.dtpEnd.DefaultHour = 23;
            this.dtpEnd.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.dtpEnd.Location = new System.Drawing.Point(142, 3);
            this.dtpEnd.Margin = new System.Windows.Forms.Padding(4);
            this.dtpEnd.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.dtpEnd.MinDate = new System.DateTime(0L);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Padding = new System.Windows.Forms.Padding(1);
            this.dtpEnd.Size = new System.Drawing.Size(120, 20);
            this.dtpEnd.TabIndex = 4;
            this.dtpEnd.TabStop = false;
            this.dtpEnd.Value = null;
            this.dtpEnd.ValueChanged += new System.EventHandler(this.dtpEnd_ValueChanged);
            // 
            // btnTime
            // 
            this.btnTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnTime.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnTime.FlatAppearance.BorderSize = 0;
            this.btnTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTime.ForeColor = System.Drawing.Color.Black;
            this.btnTime.Image = Properties.Resources.date_blue;
            this.btnTime.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTime.Location = new System.Drawing.Point(0, 0);
            this.btnTime.Name = "btnTime";
            this.btnTime.Size = new System.Drawing.Size(55, 25);
            this.btnTime.TabIndex = 1;
            this.btnTime.Text = "时间";
            this.btnTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnTime, "设置起止时间");
            this.btnTime.UseVisualStyleBackColor = true;
            this.btnTime.Click += new System.EventHandler(this.btnTime_Click);
            // 
            // panTitle
            // 
            this.panTitle.Controls.Add(this.txtTitle);
            this.panTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTitle.Location = new System.Drawing.Point(0, 30);
            this.panTitle.Name = "panTitle";
            this.panTitle.Size = new System.Drawing.Size(775, 34);
            this.panTitle.TabIndex = 4;
            // 
            // txtTitle
            // 
            this.txtTitle.AutoHeight = true;
            this.txtTitle.BackColor = System.Drawing.Color.Transparent;
            this.txtTitle.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.txtTitle.BorderColorHover = System.Drawing.Color.FromArgb(164, 200, 239);
            this.txtTitle.BtnFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtTitle.BtnForeColor = System.Drawing.SystemColors.ControlText;
            this.txtTitle.BtnHoverImg = null;
            this.txtTitle.BtnImg = Properties.Resources.ar_up;
            this.txtTitle.BtnText = "";
            this.txtTitle.BtnToolTip = "显示/隐藏属性设置";
            this.txtTitle.BtnVisible = true;
            this.txtTitle.CurrThingListParam = null;
            this.txtTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTitle.EnterAdd = false;
            this.txtTitle.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtTitle.IsDisBtnAll = true;
            this.txtTitle.Location = new System.Drawing.Point(0, 0);
            this.txtTitle.Margin = new System.Windows.Forms.Padding(0);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Padding = new System.Windows.Forms.Padding(6, 1, 1, 1);
            this.txtTitle.PrompteText = "输入事务标题，F5 显示快捷输入说明";
            this.txtTitle.PromptFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtTitle.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.txtTitle.Size = new System.Drawing.Size(775, 34);
            this.txtTitle.TabIndex = 0;
            this.txtTitle.TitleFont = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            this.txtTitle.txtMainMarginTop = 10;
            this.txtTitle.EnterKeyDown += new System.EventHandler(this.txtTitle_EnterKeyDown);
            this.txtTitle.BtnClick += new System.EventHandler(this.txtTitle_BtnClick);
            this.txtTitle.Enter += new System.EventHandler(this.txtTitle_Enter);
            // 
            // cmsLevel
            // 
            this.cmsLevel.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.cmsLevel.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsLevel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiLev1,
            tsmiLev2,
            tsmiLev3,
            tsmiLev4,
            tsmiLev5});
            this.cmsLevel.Name = "cmsLevel";
            this.cmsLevel.Size = new System.Drawing.Size(108, 114);
            // 
            // cmsOut
            // 
            this.cmsOut.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.cmsOut.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsOut.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiOut,
            this.tsmiPdf,
            this.tsmiOutEmail});
            this.cmsOut.Name = "cmsOut";
            this.cmsOut.Size = new System.Drawing.Size(150, 82);
            // 
            // tsmiPdf
            // 
            this.tsmiPdf.Name = "tsmiPdf";
            this.tsmiPdf.Size = new System.Drawing.Size(149, 26);
            this.tsmiPdf.Text = "导出PDF";
            this.tsmiPdf.Click += new System.EventHandler(this.tsmiPdf_Click);
            // 
            // tsmiOutEmail
            // 
            this.tsmiOutEmail.Name = "tsmiOutEmail";
            this.tsmiOutEmail.Size = new System.Drawing.Size(149, 26);
            this.tsmiOutEmail.Text = "Email发送";
            this.tsmiOutEmail.Click += new System.EventHandler(this.tsmiOutEmail_Click);
            // 
            // cmsHtm
            // 
            this.cmsHtm.AllowMerge = false;
            this.cmsHtm.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.cmsHtm.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsHtm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCut,
            this.tsmiCopy,
            this.tsmiPaste,
            this.tsmiParseText,
            this.tsmiSelectAll});
            this.cmsHtm.Name = "cmsHtm";
            this.cmsHtm.ShowItemToolTips = false;
            this.cmsHtm.Size = new System.Drawing.Size(216, 114);
            this.cmsHtm.Opening += new System.ComponentModel.CancelEventHandler(this.cmsHtm_Opening);
            // 
            // tsmiCut
            // 
            this.tsmiCut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiCut.Name = "tsmiCut";
            this.tsmiCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.tsmiCut.Size = new System.Drawing.Size(215, 22);
            this.tsmiCut.Text = "剪切";
            this.tsmiCut.Click += new System.EventHandler(this.tsmiCut_Click);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.tsmiCopy.Size = new System.Drawing.Size(215, 22);
            this.tsmiCopy.Text = "复制";
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiPaste
            // 
            this.tsmiPaste.Image = Properties.Resources.NoteAdd1;
            this.tsmiPaste.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiPaste.Name = "tsmiPaste";
            this.tsmiPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.tsmiPaste.Size = new System.Drawing.Size(215, 22);
            this.tsmiPaste.Text = "粘贴";
            this.tsmiPaste.Click += new System.EventHandler(this.tsmiPaste_Click);
            // 
            // tsmiParseText
            // 
            this.tsmiParseText.Name = "tsmiParseText";
            this.tsmiParseText.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.V)));
            this.tsmiParseText.Size = new System.Drawing.Size(215, 22);
            this.tsmiParseText.Text = "纯文本粘贴";
            this.tsmiParseText.Click += new System.EventHandler(this.tsmiParseText_Click);
            // 
            // tsmiSelectAll
            // 
            this.tsmiSelectAll.Name = "tsmiSelectAll";
            this.tsmiSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.tsmiSelectAll.Size = new System.Drawing.Size(215, 22);
            this.tsmiSelectAll.Text = "全选";
            this.tsmiSelectAll.Click += new System.EventHandler(this.tsmiSelectAll_Click);
            // 
            // cbxIsSchdule
            // 
            this.cbxIsSchdule.ForeColor = System.Drawing.Color.Black;
            this.cbxIsSchdule.Location = new System.Drawing.Point(142, 0);
            this.cbxIsSchdule.Margin = new System.Windows.Forms.Padding(0);
            this.cbxIsSchdule.Name = "cbxIsSchdule";
            this.cbxIsSchdule.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.cbxIsSchdule.Size = new System.Drawing.Size(65, 25);
            this.cbxIsSchdule.TabIndex = 6;
            this.cbxIsSchdule.TabStop = false;
            this.cbxIsSchdule.Text = "非日程";
            this.cbxIsSchdule.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.toolTip1.SetToolTip(this.cbxIsSchdule, "选中后不在日程和超期待办中显示");
            this.cbxIsSchdule.UseVisualStyleBackColor = true;
            // 
            // btnOften
            // 
            this.btnOften.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnOften.FlatAppearance.BorderSize = 0;
            this.btnOften.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOften.ForeColor = System.Drawing.Color.Black;
            this.btnOften.Image = Properties.Resources.star_b;
            this.btnOften.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOften.Location = new System.Drawing.Point(5, 0);
            this.btnOften.Margin = new System.Windows.Forms.Padding(0);
            this.btnOften.Name = "btnOften";
            this.btnOften.Size = new System.Drawing.Size(82, 25);
            this.btnOften.TabIndex = 0;
            this.btnOften.Tag = "0";
            this.btnOften.Text = "常用.星标";
            this.btnOften.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnOften, "设置常用.星标");
            this.btnOften.UseVisualStyleBackColor = true;
            this.btnOften.Click += new System.EventHandler(this.btnOften_Click);
            // 
            // btnEntry
            // 
            this.btnEntry.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnEntry.FlatAppearance.BorderSize = 0;
            this.btnEntry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEntry.ForeColor = System.Drawing.Color.Black;
            this.btnEntry.Image = Properties.Resources.lock_b;
            this.btnEntry.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEntry.Location = new System.Drawing.Point(87, 0);
            this.btnEntry.Margin = new System.Windows.Forms.Padding(0);
            this.btnEntry.Name = "btnEntry";
            this.btnEntry.Size = new System.Drawing.Size(55, 25);
            this.btnEntry.TabIndex = 7;
            this.btnEntry.Tag = "0";
            this.btnEntry.Text = "加密";
            this.btnEntry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnEntry, "设为加密");
            this.btnEntry.UseVisualStyleBackColor = true;
            this.btnEntry.Click += new System.EventHandler(this.btnEntry_Click);
            // 
            // btnLevel
            // 
            this.btnLevel.ContextMenuStrip = this.cmsLevel;
            this.btnLevel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnLevel.FlatAppearance.BorderSize = 0;
            this.btnLevel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLevel.Image = Properties.Resources.lev1;
            this.btnLevel.Location = new System.Drawing.Point(207, 0);
            this.btnLevel.Margin = new System.Windows.Forms.Padding(0);
            this.btnLevel.Name = "btnLevel";
            this.btnLevel.Size = new System.Drawing.Size(30, 25);
            this.btnLevel.TabIndex = 2;
            this.btnLevel.Tag = "1";
            this.toolTip1.SetToolTip(this.btnLevel, "设置色标、级别");
            this.btnLevel.UseVisualStyleBackColor = true;
            this.btnLevel.Click += new System.EventHandler(this.btnLevel_Click);
            // 
            // btnParent
            // 
            this.btnParent.AutoEllipsis = true;
            this.btnParent.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnParent.FlatAppearance.BorderSize = 0;
            this.btnParent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnParent.ForeColor = System.Drawing.Color.Black;
            this.btnParent.Image = Properties.Resources.folder_2;
            this.btnParent.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnParent.Location = new System.Drawing.Point(237, 0);
            this.btnParent.Margin = new System.Windows.Forms.Padding(0);
            this.btnParent.Name = "btnParent";
            this.btnParent.Size = new System.Drawing.Size(247, 25);
            this.btnParent.TabIndex = 3;
            this.btnParent.Text = "上级:根目录";
            this.btnParent.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnParent, "设置上级文件夹/事情");
            this.btnParent.UseMnemonic = false;
            this.btnParent.UseVisualStyleBackColor = true;
            this.btnParent.Click += new System.EventHandler(this.btnParent_Click);
            // 
            // btnTag
            // 
            this.btnTag.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnTag.FlatAppearance.BorderSize = 0;
            this.btnTag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTag.ForeColor = System.Drawing.Color.Black;
            this.btnTag.Image = Properties.Resources.tag16;
            this.btnTag.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTag.Location = new System.Drawing.Point(0, 0);
            this.btnTag.Margin = new System.Windows.Forms.Padding(0);
            this.btnTag.Name = "btnTag";
            this.btnTag.Size = new System.Drawing.Size(55, 25);
            this.btnTag.TabIndex = 0;
            this.btnTag.Text = "标签";
            this.btnTag.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnTag, "设置标签");
            this.btnTag.UseVisualStyleBackColor = true;
            this.btnTag.Click += new System.EventHandler(this.btnTag_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOpen.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnOpen.FlatAppearance.BorderSize = 0;
            this.btnOpen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnOpen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gainsboro;
            this.btnOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpen.Image = Properties.Resources.window;
            this.btnOpen.Location = new System.Drawing.Point(630, 0);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(35, 30);
            this.btnOpen.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnOpen, "打开新窗口编辑");
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Visible = false;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnOut
            // 
            this.btnOut.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOut.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnOut.FlatAppearance.BorderSize = 0;
            this.btnOut.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnOut.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gainsboro;
            this.btnOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOut.Image = Properties.Resources.export;
            this.btnOut.Location = new System.Drawing.Point(665, 0);
            this.btnOut.Name = "btnOut";
            this.btnOut.Size = new System.Drawing.Size(35, 30);
            this.btnOut.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnOut, "导出、分享");
            this.btnOut.UseVisualStyleBackColor = true;
            this.btnOut.Visible = false;
            this.btnOut.Click += new System.EventHandler(this.btnOut_Click);
            // 
            // btnSave
            // 
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSave.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Image = Properties.Resources.save;
            this.btnSave.Location = new System.Drawing.Point(700, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(35, 30);
            this.btnSave.TabIndex = 0;
            this.toolTip1.SetToolTip(this.btnSave, "保存 Ctrl + S");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panTop
            // 
            this.panTop.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panTop.Controls.Add(this.lnkSaveAndClear);
            this.panTop.Controls.Add(this.lblTitleTime);
            this.panTop.Controls.Add(this.lnkAddChild);
            this.panTop.Controls.Add(this.btnOpen);
            this.panTop.Controls.Add(this.btnOut);
            this.panTop.Controls.Add(this.lblTitle);
            this.panTop.Controls.Add(this.btnSave);
            this.panTop.Controls.Add(this.btnInfo);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.panTop.Size = new System.Drawing.Size(775, 30);
            this.panTop.TabIndex = 3;
            this.panTop.Click += new System.EventHandler(this.panTop_Leave);
            this.panTop.Leave += new System.EventHandler(this.panTop_Leave);
            // 
            // lnkSaveAndClear
            // 
            this.lnkSaveAndClear.AutoSize = true;
            this.lnkSaveAndClear.ForeColor = System.Drawing.Color.Blue;
            this.lnkSaveAndClear.LinkArea = new System.Windows.Forms.LinkArea(0, 5);
            this.lnkSaveAndClear.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkSaveAndClear.Location = new System.Drawing.Point(69, 8);
            this.lnkSaveAndClear.Name = "lnkSaveAndClear";
            this.lnkSaveAndClear.Size = new System.Drawing.Size(68, 17);
            this.lnkSaveAndClear.TabIndex = 12;
            this.lnkSaveAndClear.TabStop = true;
            this.lnkSaveAndClear.Text = "保存并新建";
            this.lnkSaveAndClear.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkSaveAndClear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSaveAndClear_LinkClicked);
            // 
            // lblTitleTime
            // 
            this.lblTitleTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitleTime.AutoSize = true;
            this.lblTitleTime.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblTitleTime.Location = new System.Drawing.Point(451, 8);
            this.lblTitleTime.Name = "lblTitleTime";
            this.lblTitleTime.Size = new System.Drawing.Size(166, 17);
            this.lblTitleTime.TabIndex = 11;
            this.lblTitleTime.Text = "创建于：2010-10-01 15：20";
            this.lblTitleTime.Visible = false;
            // 
            // lnkAddChild
            // 
            this.lnkAddChild.AutoSize = true;
            this.lnkAddChild.ForeColor = System.Drawing.Color.Blue;
            this.lnkAddChild.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkAddChild.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkAddChild.Location = new System.Drawing.Point(146, 8);
            this.lnkAddChild.Name = "lnkAddChild";
            this.lnkAddChild.Size = new System.Drawing.Size(44, 17);
            this.lnkAddChild.TabIndex = 10;
            this.lnkAddChild.TabStop = true;
            this.lnkAddChild.Text = "添加子";
            this.lnkAddChild.Visible = false;
            this.lnkAddChild.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkAddChild.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddChild_LinkClicked);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(8, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(32, 17);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "添加";
            // 
            // btnInfo
            // 
            this.btnInfo.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnInfo.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnInfo.FlatAppearance.BorderSize = 0;
            this.btnInfo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnInfo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gainsboro;
            this.btnInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfo.Image = Properties.Resources.info;
            this.btnInfo.Location = new System.Drawing.Point(735, 0);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(35, 30);
            this.btnInfo.TabIndex = 3;
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // panSetMain
            // 
            this.panSetMain.AutoSize = true;
            this.panSetMain.Controls.Add(this.btnOften);
            this.panSetMain.Controls.Add(this.btnEntry);
            this.panSetMain.Controls.Add(this.cbxIsSchdule);
            this.panSetMain.Controls.Add(this.btnLevel);
            this.panSetMain.Controls.Add(this.btnParent);
            this.panSetMain.Controls.Add(this.panTag);
            this.panSetMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panSetMain.Location = new System.Drawing.Point(0, 64);
            this.panSetMain.Margin = new System.Windows.Forms.Padding(0);
            this.panSetMain.Name = "panSetMain";
            this.panSetMain.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.panSetMain.Size = new System.Drawing.Size(775, 25);
            this.panSetMain.TabIndex = 5;
            // 
            // panTag
            // 
            this.panTag.AutoSize = true;
            this.panTag.Controls.Add(this.btnTag);
            this.panTag.Location = new System.Drawing.Point(484, 0);
            this.panTag.Margin = new System.Windows.Forms.Padding(0);
            this.panTag.Name = "panTag";
            this.panTag.Size = new System.Drawing.Size(55, 25);
            this.panTag.TabIndex = 5;
            // 
            // panInfo
            // 
            this.panInfo.BackColor = System.Drawing.Color.Silver;
            this.panInfo.Controls.Add(panel2);
            this.panInfo.Location = new System.Drawing.Point(415, 144);
            this.panInfo.Name = "panInfo";
            this.panInfo.Padding = new System.Windows.Forms.Padding(1);
            this.panInfo.Size = new System.Drawing.Size(190, 119);
            this.panInfo.TabIndex = 12;
            this.panInfo.Visible = false;
            // 
            // panTimeSet
            // 
            this.panTimeSet.BackColor = System.Drawing.Color.FromArgb(164, 200, 239);
            this.panTimeSet.Controls.Add(this.panel1);
            this.panTimeSet.Location = new System.Drawing.Point(411, 281);
            this.panTimeSet.Name = "panTimeSet";
            this.panTimeSet.Padding = new System.Windows.Forms.Padding(2);
            this.panTimeSet.Size = new System.Drawing.Size(288, 157);
            this.panTimeSet.TabIndex = 13;
            this.panTimeSet.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(label1);
            this.panel1.Controls.Add(linkLabel17);
            this.panel1.Controls.Add(linkLabel16);
            this.panel1.Controls.Add(linkLabel15);
            this.panel1.Controls.Add(linkLabel14);
            this.panel1.Controls.Add(this.chkStart);
            this.panel1.Controls.Add(this.chkEnd);
            this.panel1.Controls.Add(linkLabel1);
            this.panel1.Controls.Add(linkLabel2);
            this.panel1.Controls.Add(linkLabel18);
            this.panel1.Controls.Add(linkLabel19);
            this.panel1.Controls.Add(linkLabel20);
            this.panel1.Controls.Add(linkLabel5);
            this.panel1.Controls.Add(linkLabel4);
            this.panel1.Controls.Add(btnTimeClose);
            this.panel1.Controls.Add(linkLabel3);
            this.panel1.Controls.Add(linkLabel13);
            this.panel1.Controls.Add(linkLabel12);
            this.panel1.Controls.Add(linkLabel11);
            this.panel1.Controls.Add(linkLabel10);
            this.panel1.Controls.Add(linkLabel9);
            this.panel1.Controls.Add(linkLabel7);
            this.panel1.Controls.Add(linkLabel8);
            this.panel1.Controls.Add(linkLabel6);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(284, 153);
            this.panel1.TabIndex = 0;
            // 
            // chkStart
            // 
            this.chkStart.AutoSize = true;
            this.chkStart.Checked = true;
            this.chkStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStart.Location = new System.Drawing.Point(57, 64);
            this.chkStart.Name = "chkStart";
            this.chkStart.Size = new System.Drawing.Size(75, 21);
            this.chkStart.TabIndex = 33;
            this.chkStart.Text = "开始时间";
            this.chkStart.UseVisualStyleBackColor = true;
            // 
            // chkEnd
            // 
            this.chkEnd.AutoSize = true;
            this.chkEnd.Checked = true;
            this.chkEnd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnd.Location = new System.Drawing.Point(144, 64);
            this.chkEnd.Name = "chkEnd";
            this.chkEnd.Size = new System.Drawing.Size(75, 21);
            this.chkEnd.TabIndex = 34;
            this.chkEnd.Text = "截止时间";
            this.chkEnd.UseVisualStyleBackColor = true;
            // 
            // panEntry
            // 
            this.panEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panEntry.Controls.Add(this.btnDecode);
            this.panEntry.Location = new System.Drawing.Point(27, 155);
            this.panEntry.Name = "panEntry";
            this.panEntry.Size = new System.Drawing.Size(339, 179);
            this.panEntry.TabIndex = 18;
            // 
            // btnDecode
            // 
            this.btnDecode.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDecode.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDecode.FlatAppearance.BorderSize = 0;
            this.btnDecode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDecode.Image = Properties.Resources.padlock;
            this.btnDecode.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDecode.Location = new System.Drawing.Point(73, 7);
            this.btnDecode.Name = "btnDecode";
            this.btnDecode.Size = new System.Drawing.Size(193, 164);
            this.btnDecode.TabIndex = 0;
            this.btnDecode.Text = "加密文档，点击解密";
            this.btnDecode.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDecode.UseVisualStyleBackColor = true;
            this.btnDecode.Click += new System.EventHandler(this.btnDecode_Click);
            // 
            // ucHtmEdit
            // 
            this.ucHtmEdit.AllowNavigation = false;
            this.ucHtmEdit.AllowWebBrowserDrop = false;
            this.ucHtmEdit.ContextMenuStrip = this.cmsHtm;
            this.ucHtmEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucHtmEdit.IsMin = false;
            this.ucHtmEdit.IsWebBrowserContextMenuEnabled = false;
            this.ucHtmEdit.Location = new System.Drawing.Point(0, 114);
            this.ucHtmEdit.MinimumSize = new System.Drawing.Size(20, 20);
            this.ucHtmEdit.Name = "ucHtmEdit";
            this.ucHtmEdit.ScriptErrorsSuppressed = true;
            this.ucHtmEdit.Size = new System.Drawing.Size(775, 354);
            this.ucHtmEdit.TabIndex = 17;
            this.ucHtmEdit.TabStop = false;
            this.ucHtmEdit.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ucHtmEdit_PreviewKeyDown);
            // 
            // FrmThingEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(775, 468);
            this.Controls.Add(this.panTimeSet);
            this.Controls.Add(this.panInfo);
            this.Controls.Add(this.panEntry);
            this.Controls.Add(this.ucHtmEdit);
            this.Controls.Add(this.panTimeAlarm);
            this.Controls.Add(this.panSetMain);
            this.Controls.Add(this.panTitle);
            this.Controls.Add(this.panTop);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmThingEdit";
            this.Text = "FrmThingEditNew";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmThingEdit_FormClosing);
            this.Load += new System.EventHandler(this.FrmThingEditNew_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmThingEdit_KeyDown);
            this.Leave += new System.EventHandler(this.FrmThingEdit_Leave);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            this.panTimeAlarm.ResumeLayout(false);
            this.panTimeAlarm.PerformLayout();
            this.panDate.ResumeLayout(false);
            this.panTime.ResumeLayout(false);
            this.panTitle.ResumeLayout(false);
            this.cmsLevel.ResumeLayout(false);
            this.cmsOut.ResumeLayout(false);
            this.cmsHtm.ResumeLayout(false);
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            this.panSetMain.ResumeLayout(false);
            this.panSetMain.PerformLayout();
            this.panTag.ResumeLayout(false);
            this.panInfo.ResumeLayout(false);
            this.panTimeSet.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panEntry.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
