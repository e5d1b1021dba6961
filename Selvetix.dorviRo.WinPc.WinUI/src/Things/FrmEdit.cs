using System;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    /// <summary>
    /// 在独立窗口中编辑一件事情。编辑界面 FrmThingEdit 嵌在窗口中，使用它自己的顶部按钮。
    /// </summary>
    public partial class FrmEdit : Form
    {
        private Thing mThing;
        private emThingDoRange mDoRange;
        private FrmThingEdit frmEdit;

        public FrmEdit(Thing t)
            : this(t, emThingDoRange.One)
        {
        }

        /// <param name="range">重复事情的修改范围</param>
        public FrmEdit(Thing t, emThingDoRange range)
        {
            InitializeComponent();
            mThing = t;
            mDoRange = range;
        }

        private void FrmEdit_Load(object sender, EventArgs e)
        {
            this.Size = ConfigCenter.ThingEditFormSize;

            // Hosted the way FrmAdd hosts it: a non-top-level child form filling the window.
            frmEdit = new FrmThingEdit();
            frmEdit.TopLevel = false;
            frmEdit.Parent = this.panMain;
            frmEdit.Size = this.panMain.Size;
            frmEdit.Dock = DockStyle.Fill;
            frmEdit.WebBrowerCtrlQEvent += new EventHandler(frmEdit_WebBrowerCtrlQEvent);
            frmEdit.Show();
            frmEdit.InitEdit(mThing, mDoRange);
            this.Text = frmEdit.Text;
        }

        private void FrmEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Q && e.Control)
            {
                this.Close();
            }
        }

        private void frmEdit_WebBrowerCtrlQEvent(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            ConfigCenter.ThingEditFormSize = this.Size;
            // Changes not yet saved are kept, as when the editor loses focus.
            if (frmEdit != null)
            {
                frmEdit.AutoSave();
            }
        }

        private void FrmEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The embedded editor is not in the components container, so it is disposed here.
            if (frmEdit != null)
            {
                frmEdit.Close();
                frmEdit.Dispose();
                frmEdit = null;
            }
        }

        private void FrmEdit_Activated(object sender, EventArgs e)
        {
            if (frmEdit != null)
                frmEdit.RestoreFocus();
        }

        private void FrmEdit_Deactivate(object sender, EventArgs e)
        {
            if (frmEdit != null)
                frmEdit.SaveFocus();
        }
    }
}
