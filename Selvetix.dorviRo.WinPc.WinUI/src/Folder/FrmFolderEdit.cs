/*
 * Dialog that adds a folder or edits one, as chosen by the isEdit flag. On load it fills the
 * parent list from the cached folder tree and puts a root entry with id "0" first; in edit mode
 * InitEdit then loads the folder's name, parent and star flag. Saving builds a new Thing from the
 * fields, hands it to ThingSys and closes with DialogResult.OK only on success.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using System.Collections;

namespace Selvetix.dorviRo.WinPc.WinUI.Folder
{
    public partial class FrmFolderEdit : Form
    {
        bool mIsEdit;
        /// <summary>
        /// In add mode the passed folder only sets the default parent; in edit mode it is the
        /// folder being changed and must not be null, since BindParent reads its id.
        /// </summary>
        Thing mOldFolder;
        public FrmFolderEdit(Thing t, bool isEdit)
        {
            InitializeComponent();
            mOldFolder = t;
            mIsEdit = isEdit;
        }
        private void FrmFolderEdit_Load(object sender, EventArgs e)
        {
            cbxParnet.ValueMember = "ThingId";
            cbxParnet.DisplayMember = "Title";
            BindParent(ThingSys.GetFolderCache().ChildList);
            Thing t = new Thing();
            t.ThingId = "0";
            t.Title = t.Body = "根目录";
            // Inserted after the tree is bound so the root sits at index 0, which InitEdit uses as
            // its fallback.
            this.cbxParnet.Items.Insert(0, t);
            // Selection is made by the cached folder object, so two folders with the same title
            // stay apart.
            cbxParnet.SelectedItem = (mOldFolder == null || mOldFolder.ThingId == "0") ? t : ThingSys.GetFolderFromCache(mOldFolder.ThingId);
            if (mIsEdit)
            {
                InitEdit();
            }
        }
        void BindParent(IList<Thing> ls)
        {
            if (ls != null)
            {
                foreach (Thing t in ls)
                {
                    //随心记
                    if (t.ThingType == emThingType.MssageType)
                    {
                        continue;
                    }
                    //不能选择自己作为父级
                    if (mIsEdit && mOldFolder.ThingId == t.ThingId)
                    {
                        continue;
                    }
                    cbxParnet.Items.Add(t);
                    // Skipping a folder also skips its subtree, so in edit mode none of its
                    // descendants are offered as parent either; kept folders appear in pre-order,
                    // each child right after its parent.
                    BindParent(t.ChildList);
                }
            }

        }
        void InitEdit()
        {
            this.Text = "修改文件夹";
            this.txtName.Text = this.mOldFolder.Title;
            if (mOldFolder.ParentId == "0")
            {
                // With a drop-down list, setting Text selects the first item whose display text
                // matches; the root is at index 0, so it wins over a folder with the same title.
                this.cbxParnet.Text = "根目录";
            }
            else
            {
                Thing t = ThingSys.GetFolderFromCache(mOldFolder.ParentId);
                this.cbxParnet.SelectedItem = (t == null) ? cbxParnet.Items[0] : t;
            }
            cbxOften.Checked = mOldFolder.IsOften;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name == string.Empty)
            {
                Tool.DisFrmMsg("请填写名称", this);
                txtName.Focus();
                return;
            }
            Thing t = new Thing();
            t.Title = name;
            t.ThingType = emThingType.Folder;
            t.ParentId = ((Thing)cbxParnet.SelectedItem).ThingId;
            t.IsOften = cbxOften.Checked;
            if (mIsEdit)
            {
                t.ThingId = mOldFolder.ThingId;
                int i = new ThingSys().EditFolder(t);
                // EditFolder's -2 means the chosen parent is the folder itself or one of its
                // descendants; 1 is success; anything else is failure, and on both errors the
                // dialog stays open.
                if (i == -2)
                {
                    Tool.DisFrmMsg("上级不能是自己或自己的子孙", this);
                    return;
                }
                else if (i == 1)
                {
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    Tool.DisFrmMsg("保存失败", this);
                }
            }
            else if (new ThingSys().AddFolder(t))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                Tool.DisFrmMsg("添加失败", this);
            }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
