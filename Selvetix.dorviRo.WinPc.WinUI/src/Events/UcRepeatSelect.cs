/*
 * Holds the recurrence rule shown by the control: assigning RecuRule stores it, sets the text to
 * its EventHelper.GetRRuleDescription and raises SetComplete on every assignment, including null
 * and a repeat of the same rule. ReadOnly shows or hides the clear button.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.Events
{
    /// <summary>
    /// 提醒内容设置
    /// </summary>
    public sealed partial class UcRepeatSelect : Controls.BtnTextbox
    {
        private RRule _recuRule;
        private bool _readOnly;

        /// <summary>
        /// 初始化此类的新实例
        /// </summary>
        public UcRepeatSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取或设置循环规则
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RRule RecuRule
        {
            get { return _recuRule; }
            set
            {
                _recuRule = value;
                this.txtMain.Text = EventHelper.GetRRuleDescription(_recuRule);

                if (SetComplete != null) SetComplete(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示是否可编辑
        /// </summary>
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                // Hiding the button is the only effect here; the popup and the Delete key check
                // ReadOnly on their own.
                this.BtnVisible = !_readOnly;
            }
        }
    }
} 
