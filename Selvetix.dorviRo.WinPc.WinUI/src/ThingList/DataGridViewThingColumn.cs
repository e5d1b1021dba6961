namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// 事务列: each cell holds a whole Thing and paints it through DataGridViewThingTextBoxCell.
    /// </summary>
    [ToolboxItem(false)]
    public sealed class DataGridViewThingColumn : DataGridViewColumn
    {
        public DataGridViewThingColumn() : base(new DataGridViewThingTextBoxCell())
        {
        }

        /// <summary>
        /// 单元格约束=    文本框
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null template is allowed through to the base setter.
                if ((value != null) && !value.GetType().IsAssignableFrom(typeof(DataGridViewThingTextBoxCell)))
                {
                    throw new InvalidCastException("Must be a DataGridViewThingTextBoxCell");
                }
                base.CellTemplate = value;
            }
        }
    }
}
