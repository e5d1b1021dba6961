/*
 * Shows a read-only text summary of a list of Alarm objects and edits that list in a UcAlarmPopup
 * hosted by an AutoPopupControlHost. Clicking the text, tabbing into it or pressing Enter opens
 * the popup, which receives the current list. When the popup raises SetComplete, its list comes
 * back through the Alarms setter, which rewrites the text and raises SelectedChange; the popup
 * then closes and focus moves on. The side button and the Delete key clear the list the same way.
 * The popup and its host are created on the first open and reused afterwards.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Controls;

namespace Selvetix.dorviRo.WinPc.WinUI.Alarms
{
    /// <summary>
    /// 提醒选择
    /// </summary>
    public sealed class UcAlarmSelect : BtnTextbox
    {
        private UcAlarmPopup _ucPopup;
        private AutoPopupControlHost _host;
        private IList<Alarm> _alarms;
        /// <summary>
        /// Set by the clear button so that the next ShowDropDown call, whatever triggers it, does
        /// nothing once; ShowDropDown resets it.
        /// </summary>
        private bool mNoShowPopup = false;

        public UcAlarmSelect()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // txtMain
            // 
            this.txtMain.BackColor = System.Drawing.Color.White;
            this.txtMain.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtMain.Location = new System.Drawing.Point(3, 6);
            this.txtMain.ReadOnly = true;
            this.txtMain.Size = new System.Drawing.Size(106, 14);
            this.txtMain.Click += new System.EventHandler(this.txtMain_Click);
            this.txtMain.Enter += new System.EventHandler(this.txtMain_Click);
            this.txtMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMain_KeyDown);
            this.txtMain.Leave += new System.EventHandler(this.txtMain_Leave);
            // 
            // UcAlarmSelect
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BtnFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.BtnHoverImg = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.close;
            this.BtnImg = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.close;
            this.BtnText = "";
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.Name = "UcAlarmSelect";
            this.Size = new System.Drawing.Size(132, 22);
            this.txtMainMarginTop = 6;
            this.BtnClick += new System.EventHandler(this.UcProjSelect_BtnClick);
            this.ResumeLayout(false);
        }

        #region 属性
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<Alarm> Alarms
        {
            get
            {
                return _alarms;
            }
            set
            {
                _alarms = value;
                // Null or empty gives an empty box, one alarm shows that alarm's note, and two or
                // more show the fixed text "多个提醒".
                if (_alarms == null || _alarms.Count < 1)
                {
                    txtMain.Text = "";
                }
                else if (_alarms.Count == 1)
                {
                    txtMain.Text = AlarmHelper.GetAlarmNote(_alarms[0]);
                }
                else
                {
                    txtMain.Text = "多个提醒";
                }
                // Puts the caret at the start so a long note shows its beginning.
                txtMain.SelectionStart = 0;
                // Raised on every assignment, including null and an unchanged list.
                if (SelectedChange != null)
                {
                    SelectedChange(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region 事件
        /// <summary>
        /// Declared with new, so it hides a base event of the same name; subscribers of the base
        /// event are not raised here.
        /// </summary>
        public new event EventHandler SelectedChange;

        #endregion

        #region 对外接口
        public void showSet()
        {
            this.txtMain_Click(null, EventArgs.Empty);
        }
        #endregion

        #region 内部实现
        private void txtMain_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.ClosePopup();
                    break;
                case Keys.Delete:
                    // Clearing goes through the setter, so the text empties and SelectedChange
                    // fires before focus moves on.
                    this.Alarms = null;
                    Tool.ToNextControl(this, false);
                    break;
                case Keys.Return:
                    this.txtMain_Click(this, EventArgs.Empty);
                    break;
            }
        }


        private void txtMain_Leave(object sender, EventArgs e)
        {
            // If the newly focused control has the same Name as this control's parent, focus is
            // taken back and given to the popup instead of closing it.
            if (Tool.GetFocusedControl().Name == Parent.Name)
            {
                Focus();
                _ucPopup.Focus();
                return;
            }
            ClosePopup();
        }

        private void txtMain_Click(object sender, EventArgs e)
        {
            // Keeps repeated Click and Enter events from reopening a popup that is already
            // showing.
            if (_host != null && _host.Visible)
            {
                return;
            }
            this.ShowDropDown();
        }


        public void ClosePopup()
        {
            if (_host != null && _host.Visible)
            {
                _host.Close();
            }
        }

        private void ShowDropDown()
        {
            if (DesignMode)
            {
                return;
            }
            if (this.mNoShowPopup)
            {
                mNoShowPopup = false;
                return;
            }
            // AutoClose is false, so the popup stays open until ClosePopup runs from Escape, Leave
            // or SetComplete.
            if (_ucPopup == null)
            {
                _ucPopup = new UcAlarmPopup();
                _ucPopup.SetComplete += new EventHandler(Popup_SetComplete);
                _host = new AutoPopupControlHost(this);
                _host.SetPopuoControl(_ucPopup);
                _host.OpenFocused = true;
                _host.AutoClose = false;
                _host.BorderColor = this.BorderColorHover;
            }
            // The popup is handed the current list on every open.
            _ucPopup.Alarms = _alarms;
            _host.Show();
        }


        private void Popup_SetComplete(object sender, EventArgs e)
        {
            // The setter runs first so the text and SelectedChange reflect the new list before the
            // popup closes and focus moves on.
            this.Alarms = _ucPopup.Alarms;
            ClosePopup();
            Tool.ToNextControl(this, false);
        }

        private void UcProjSelect_BtnClick(object sender, EventArgs e)
        {
            // The flag is set before the list is cleared.
            mNoShowPopup = true;
            this.Alarms = null;
            Tool.ToNextControl(this, false);
        }

        #endregion
    }
}
