using System;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Things;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    /// <summary>
    /// 树形大纲窗口：左边为一件事情的子孙树，右边编辑选中的事情
    /// </summary>
    public partial class FrmOutline : Form
    {
        private Thing mThing;
        private FrmListTree mTreeListFrm;
        private FrmThingEdit mEditFrm;

        /// <param name="thing">树的根事情</param>
        public FrmOutline(Thing thing)
        {
            InitializeComponent();
            mThing = thing;
            this.Text = thing.Title;
        }

        private void FrmOutline_Load(object sender, EventArgs e)
        {
            // Both views are hosted as non-top-level child forms, as FrmListThing and FrmAdd host
            // them.
            mTreeListFrm = new FrmListTree();
            mTreeListFrm.TopLevel = false;
            mTreeListFrm.Parent = spcMain.Panel1;
            mTreeListFrm.Dock = DockStyle.Fill;
            mTreeListFrm.ThingSelected += new ThingSelectHandler(mTreeListFrm_ThingSelected);
            mTreeListFrm.ThingAddClick += new ThingAddHandler(mTreeListFrm_ThingAddClick);
            mTreeListFrm.Show();

            mEditFrm = new FrmThingEdit();
            mEditFrm.TopLevel = false;
            mEditFrm.Parent = spcMain.Panel2;
            mEditFrm.Dock = DockStyle.Fill;
            mEditFrm.WebBrowerCtrlQEvent += new EventHandler(mEditFrm_WebBrowerCtrlQEvent);
            mEditFrm.Show();

            mTreeListFrm.BindData(mThing);
            mEditFrm.InitEdit(mThing, emThingDoRange.One);
        }

        private void mTreeListFrm_ThingSelected(ThingSelectHandleArgs arg)
        {
            if (arg.thing != null)
            {
                mEditFrm.InitEdit(arg.thing, emThingDoRange.One);
            }
        }

        private void mTreeListFrm_ThingAddClick(ThingAddArgs arg)
        {
            mEditFrm.InitAdd(arg.mDoType, arg.mThingId, arg.mTagId, arg.mDateStr);
        }

        private void mEditFrm_WebBrowerCtrlQEvent(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmOutline_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mEditFrm != null)
            {
                mEditFrm.AutoSave();
            }
        }

        private void FrmOutline_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The hosted forms are not in the components container, so they are disposed here.
            if (mTreeListFrm != null)
            {
                mTreeListFrm.ThingSelected -= new ThingSelectHandler(mTreeListFrm_ThingSelected);
                mTreeListFrm.ThingAddClick -= new ThingAddHandler(mTreeListFrm_ThingAddClick);
                mTreeListFrm.Close();
                mTreeListFrm.Dispose();
                mTreeListFrm = null;
            }
            if (mEditFrm != null)
            {
                mEditFrm.Close();
                mEditFrm.Dispose();
                mEditFrm = null;
            }
        }

        private void FrmOutline_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Q && e.Control)
            {
                this.Close();
            }
        }
    }
}
