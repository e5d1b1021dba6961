using System;
using System.IO;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    /// <summary>
    /// 导出：一件事情及其子孙事情到 pdf 或 word 文件，或一个列表到 html 文件夹
    /// </summary>
    public partial class FrmOutThing : Form
    {
        private Thing mThing;
        private bool mIsWord;
        private ThingListParam mParam;

        /// <summary>
        /// 导出事情树
        /// </summary>
        /// <param name="isWord">true 为 word，false 为 pdf</param>
        public FrmOutThing(Thing thing, bool isWord)
        {
            InitializeComponent();
            mThing = thing;
            mIsWord = isWord;
            this.Text = isWord ? "导出到Word" : "导出到PDF";
            txtName.Text = new ShareHelper().GetFileName(thing.Title);
        }

        /// <summary>
        /// 导出列表到 html 文件夹
        /// </summary>
        public FrmOutThing(ThingListParam param)
        {
            InitializeComponent();
            mParam = param;
            this.Text = "导出到网页";
            txtName.Text = "导出" + DateTime.Now.ToString("yyyyMMddHHmm");
        }

        private void FrmOutThing_Load(object sender, EventArgs e)
        {
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            txtDir.Text = Directory.Exists(dir) ? dir : Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        private void btnDir_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.SelectedPath = txtDir.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtDir.Text = dlg.SelectedPath;
                }
            }
        }

        private void btnOut_Click(object sender, EventArgs e)
        {
            string name = ShareHelper.FileNameFilter(txtName.Text.Trim());
            if (name == "")
            {
                Tool.DisFrmMsg("请填写名称", this);
                txtName.Focus();
                return;
            }
            if (!Directory.Exists(txtDir.Text))
            {
                Tool.DisFrmMsg("目录不存在", this);
                return;
            }
            // The path has no extension: the pdf and word exports add their own, and the html
            // export makes a folder of that name.
            string path = Path.Combine(txtDir.Text, name);

            this.Cursor = Cursors.WaitCursor;
            btnOut.Enabled = false;
            Application.DoEvents();
            ShareHelper sh = new ShareHelper();
            bool isOk;
            if (mParam != null)
            {
                isOk = sh.OutToHtml(path, mParam);
            }
            else if (mIsWord)
            {
                isOk = sh.OutTreeToWord(mThing, path);
            }
            else
            {
                isOk = sh.OutThingTreeToPdf(mThing, path);
            }
            this.Cursor = Cursors.Default;
            btnOut.Enabled = true;

            if (!isOk)
            {
                MessageBoxMy.WinMsg(this, "导出失败", MessageBoxIcon.Error);
                return;
            }
            Tool.DisMsgAtMain("导出成功");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
