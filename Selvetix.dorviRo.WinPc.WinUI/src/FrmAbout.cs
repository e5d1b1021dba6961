using System;
using System.Diagnostics;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI
{
    /// <summary>
    /// 关于：产品名、版本、简介与网站。
    /// </summary>
    public partial class FrmAbout : Form
    {
        public FrmAbout()
        {
            InitializeComponent();
        }

        private void FrmAbout_Load(object sender, EventArgs e)
        {
            this.Text = "关于 " + ProductName;
            lblName.Text = ProductName;
            lblVer.Text = "版本：" + Application.ProductVersion;
            lnkWeb.Text = ConfigCenter.ProUrl;
        }

        private void lnkWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(ConfigCenter.ProUrl);
            }
            catch (Exception ex)
            {
                Tool.DisFrmMsg("无法打开浏览器：" + ex.Message, this);
            }
        }
    }
}
