/*
 * Hosts the thing editor, FrmThingEdit, inside a dialog and turns its buttons and keys into save
 * and close actions. Load first checks the user's thing limit and closes at once if it is
 * exceeded. Otherwise it restores the saved window size, embeds the editor in panMain and sets it
 * up for merge, copy-to-one or add, depending on the do type. Shown starts a timer that puts the
 * initial title into the editor shortly after the form appears. Saving goes through Add, which
 * keeps the form open after a failed save or a save-and-continue; closing stores the window size
 * and disposes the editor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    public partial class FrmAdd : Form
    {
        /// <summary>
        /// These fields keep the constructor arguments until Load and the focus timer use them. The
        /// do type picks the editor mode, the parent id goes to every mode, and the title is the
        /// text given when focus is first set, except for merges.
        /// </summary>
        private emThingDoType mDoType;
        private FrmThingEdit frmEdit;
        private string mTitel;
        private string mParentId;
        private string mTagId;
        private string mDateStr;

        public FrmAdd(emThingDoType doType, string title, string parentId, string tagId, string dateStr)
        {
            InitializeComponent();
            mDoType = doType;
            mTagId = tagId;
            mTitel = title;
            mParentId = parentId;
            mDateStr = dateStr;
        }

        private void FrmAdd_Load(object sender, EventArgs e)
        {
            // When the thing count limit is reached, the form closes before the editor exists,
            // which is why later handlers check frmEdit for null.
            if (UserVerify.IsOutThingsSum(this.FindForm()))
            {
                Close();
                return;
            }
            this.Size = ConfigCenter.ThingEditFormSize;

            // The editor form is made non-top-level so it can be parented into panMain and fill
            // it. Its top panel is hidden, and its browser Ctrl+Q and Ctrl+S events are routed to
            // close and save here.
            frmEdit = new FrmThingEdit();
            frmEdit.TopLevel = false;
            frmEdit.Parent = this.panMain;
            frmEdit.Size = this.panMain.Size;
            frmEdit.Dock = DockStyle.Fill;
            frmEdit.TopPanelDisplay = false;
            frmEdit.WebBrowerCtrlQEvent += new EventHandler(ucEvent_WebBrowerCtrlQEvent);
            frmEdit.WebBrowerCtrlSEvent += new EventHandler(ucEvent_WebBrowerCtrlSEvent);
            frmEdit.Show();
            // Merge and CopyToOne set their own window caption and use only the parent id; every
            // other do type is an add using the parent, tag and date strings.
            switch (mDoType)
            {
                case emThingDoType.Merge:
                    this.Text = "合并";
                    frmEdit.InitMarge(mParentId);
                    break;
                case emThingDoType.CopyToOne:
                    this.Text = "拷贝为一";
                    frmEdit.InitCopyToOne(mParentId);
                    break;
                default:
                    frmEdit.InitAdd(mDoType, mParentId, mTagId, mDateStr);
                    break;
            }
        }

        private System.Windows.Forms.Timer tmier = new System.Windows.Forms.Timer();
        private void FrmAdd_Shown(object sender, EventArgs e)
        {
            // The first tick after the editor exists sets the title focus and stops the timer, so
            // focus lands about 300 ms after the form is shown.
            tmier.Interval = 300;
            tmier.Tick += new EventHandler(SetTitleFocus);
            tmier.Start();
        }

        private void FrmAdd_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The editor is a child of panMain rather than a separate window, so it is closed and
            // disposed together with this dialog.
            if (frmEdit != null && !frmEdit.Disposing)
            {
                frmEdit.Close();
                frmEdit.Dispose();
                frmEdit = null;
            }
        }

        private void SetTitleFocus(object sender, EventArgs e)
        {
            if (frmEdit == null) return;
            frmEdit.SetTitleFocus(mDoType == emThingDoType.Merge ? "" : mTitel);
            tmier.Enabled = false;
        }

        private void FrmAdd_KeyDown(object sender, KeyEventArgs e)
        {
            // With KeyPreview on, these shortcuts reach the form even while a child control has
            // focus: Ctrl+Q closes without saving and Ctrl+S saves and closes.
            switch (e.KeyCode)
            {
                case Keys.Q:
                    if (e.Control)
                        this.Close();
                    break;
                case Keys.S:
                    if (e.Control)
                        Add(false);
                    break;
                default:
                    break;
            }
        }

        private void FrmAdd_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The size is stored on every close, including cancel, and is read back by the next
            // Load.
            ConfigCenter.ThingEditFormSize = this.Size;
        }

        //关闭窗口
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //保存并关闭窗口
        private void btnAdd_Click(object sender, EventArgs e)
        {
            Add(false);
        }

        //保存并关闭窗口
        private void Add(bool isMore)
        {
            // When Save returns false the form stays open; with isMore true it also stays open
            // after a successful save.
            if (!this.frmEdit.Save(false, isMore)) return;
            if (!isMore)  //添加完成
                this.Close();
        }

        //保存并继续添加
        private void btnMoreAdd_Click(object sender, EventArgs e)
        {
            Add(true);
            // After save-and-continue the focus returns to the title; Save has cleared it only when
            // the save succeeded.
            this.frmEdit.SetTitleFocus("");
        }

        /// <summary>
        /// 保存并关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucEvent_WebBrowerCtrlSEvent(object sender, EventArgs e)
        {
            Add(false);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucEvent_WebBrowerCtrlQEvent(object sender, EventArgs e)
        {
            this.Close();
        }

        //恢复鼠标焦点
        private void FrmAdd_Activated(object sender, EventArgs e)
        {
            // Activated can fire before Load creates the editor, and also after a Load that closed
            // early, so this call checks that frmEdit is set.
            if (frmEdit != null)
                frmEdit.RestoreFocus();
        }

        //保存鼠标焦点
        private void FrmAdd_Deactivate(object sender, EventArgs e)
        {
            // This pairs with Activated: the editor's focus is stored when the dialog loses
            // activation and restored when it regains it.
            if (frmEdit != null)
                frmEdit.SaveFocus();
        }
    }
}
