/*
 * Drives a read-only text box with a clear button that shows a recurrence rule. Clicking it,
 * entering it or pressing Enter opens a UcRepeatPopup in an AutoPopupControlHost anchored to the
 * control. When the popup raises SetComplete, its rule is copied into RecuRule, the popup closes
 * and focus moves to the next control. The clear button and the Delete key set RecuRule to null
 * and also move focus on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.WinUI.Properties;

namespace Selvetix.dorviRo.WinPc.WinUI.Events
{
    partial class UcRepeatSelect
    {
        /// <summary>
        /// Both are created together on the first ShowDropDown and are null before it.
        /// </summary>
        private UcRepeatPopup _ucPopup;
        private AutoPopupControlHost _host;

        private void InitializeComponent()
        {
            this.SuspendLayout();

            txtMain.BackColor = Color.White;
            txtMain.ReadOnly = true;

            txtMain.Size = new System.Drawing.Size(94, 14);
            txtMain.Click += new EventHandler(txtEnter_Click);
            txtMain.Enter += new EventHandler(txtEnter_Click);
            txtMain.KeyDown += new KeyEventHandler(txtMain_KeyDown);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BtnHoverImg = Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.close;
            this.BtnImg = Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.close;
            this.BtnText = "";
            this.Name = "UcRepeatSelect";
            this.Size = new System.Drawing.Size(120, 22);
            this.BtnClick += new EventHandler(btn_Click);

            this.Leave += new EventHandler(UcRepeatSelect_Leave);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// 弹出框选择提醒内容后触发
        /// </summary>
        public event EventHandler SetComplete;

        private void txtMain_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.ClosePopup();
                    break;
                case Keys.Delete:
                    // Delete does nothing when ReadOnly; otherwise it clears the rule, which also
                    // refreshes the text and raises SetComplete.
                    if (ReadOnly) break;
                    RecuRule = null;
                    WUITool.ToNextControl(this, true);
                    break;
                case Keys.Return:
                    txtEnter_Click(this, EventArgs.Empty);
                    break;
                default:
                    break;
            }
        }

        private void txtEnter_Click(object sender, EventArgs e)
        {
            // Click and Enter both route here, so an already open popup is not shown again.
            if (_host != null && _host.Visible) return;

            ShowDropDown();
        }

        private void UcRepeatSelect_Leave(object sender, EventArgs e)
        {
            // If focus has gone to a control whose Name matches the parent's Name, focus is pulled
            // back and handed to the popup instead of closing it.
            if (WUITool.GetFocusedControl().Name == this.Parent.Name)
            {
                this.Focus();
                _ucPopup.Focus();

                return;
            }

            ClosePopup();
        }

        /// <summary>
        /// 关闭下拉控件
        /// </summary>
        public void ClosePopup()
        {
            if (_host != null && _host.Visible) _host.Close();
        }

        private void ShowDropDown()
        {
            if (this.DesignMode) return;

            if (_ucPopup == null)
            {
                _ucPopup = new UcRepeatPopup();
                _ucPopup.SetComplete += new EventHandler(Popup_SetComplete);
                _host = new AutoPopupControlHost(this);
                _host.SetPopuoControl(_ucPopup);
                _host.OpenFocused = true;
                _host.AutoClose = false;
                _host.BorderColor = BorderColorHover;
            }

            // A read-only control still opens the popup to show the rule, but disables it for
            // editing.
            _ucPopup.Enabled = !ReadOnly;
            _ucPopup.RecuRule = RecuRule;
            _host.Show();
        }

        private void Popup_SetComplete(object sender, EventArgs e)
        {
            // Assigning RecuRule updates the text and raises this control's SetComplete before the
            // popup closes.
            RecuRule = _ucPopup.RecuRule;
            ClosePopup();
            WUITool.ToNextControl(this, true);
        }

        private void btn_Click(object sender, EventArgs e)
        {
            RecuRule = null;
            WUITool.ToNextControl(this, true);
        }
    }
}
