using System;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI
{
    /// <summary>
    /// 首次运行的使用向导。关闭后 ConfigCenter.IsFirstInit 记为 2，以后不再显示。
    /// </summary>
    public partial class FrmGuide : Form
    {
        public FrmGuide()
        {
            InitializeComponent();
        }

        private void FrmGuide_Load(object sender, EventArgs e)
        {
            this.Text = "欢迎使用 " + ProductName;
        }

        private void FrmGuide_FormClosed(object sender, FormClosedEventArgs e)
        {
            ConfigCenter.IsFirstInit = 2;
        }
    }
}
