using System;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Things;

namespace Selvetix.dorviRo.WinPc.WinUI
{
    /// <summary>
    /// 桌面小工具：新建事务、打开主窗口。可拖动；位置与收起状态存于 ConfigCenter.DeskTool。
    /// </summary>
    public partial class FrmDeskTool : Form
    {
        private bool mMouseDown;
        private Point mDownPoint;
        private int mFullWidth;

        public FrmDeskTool()
        {
            InitializeComponent();
            mFullWidth = this.Width;
        }

        private void FrmDeskTool_Load(object sender, EventArgs e)
        {
            DeskWinParam p = ConfigCenter.DeskTool;
            Point loc = new Point(p.x, p.y);
            // 未保存过或保存的位置已不在任何屏幕上（如副屏被拔走）时，放在主屏右上角
            bool onScreen = false;
            foreach (Screen s in Screen.AllScreens)
            {
                if (s.WorkingArea.Contains(loc)) { onScreen = true; break; }
            }
            if ((p.x == 0 && p.y == 0) || !onScreen)
            {
                Rectangle wa = Screen.PrimaryScreen.WorkingArea;
                loc = new Point(wa.Right - mFullWidth - 20, wa.Top + 20);
            }
            this.Location = loc;
            SetHide(p.hide);
        }

        private void SetHide(bool hide)
        {
            btnAdd.Visible = btnMain.Visible = !hide;
            btnHide.Text = hide ? "<" : ">";
            toolTip1.SetToolTip(btnHide, hide ? "展开" : "收起");
            this.Width = hide ? btnHide.Width + 8 : mFullWidth;
        }

        private void SaveConfig(bool hide)
        {
            DeskWinParam p = ConfigCenter.DeskTool;
            p.x = this.Left;
            p.y = this.Top;
            p.hide = hide;
            ConfigCenter.DeskTool = p;//save
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            new FrmAdd(emThingDoType.AddChild, string.Empty, ConfigCenter.DefaultFolderId, string.Empty, string.Empty).Show();
        }

        private void btnMain_Click(object sender, EventArgs e)
        {
            new ConfigCenter().DisMainWin();
        }

        private void btnHide_Click(object sender, EventArgs e)
        {
            bool hide = btnAdd.Visible;
            SetHide(hide);
            SaveConfig(hide);
        }

        #region 拖动
        private void panMain_MouseDown(object sender, MouseEventArgs e)
        {
            mMouseDown = e.Button == MouseButtons.Left;
            mDownPoint = e.Location;
        }

        private void panMain_MouseMove(object sender, MouseEventArgs e)
        {
            if (!mMouseDown) return;
            this.Location = new Point(this.Left + e.X - mDownPoint.X, this.Top + e.Y - mDownPoint.Y);
        }

        private void panMain_MouseUp(object sender, MouseEventArgs e)
        {
            if (!mMouseDown) return;
            mMouseDown = false;
            SaveConfig(!btnAdd.Visible);
        }
        #endregion
    }
}
