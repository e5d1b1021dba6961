/*
 * Declares a grid column whose cells are DataGridViewOutlineThingTextBoxCell instances. The
 * constructor hands one to the base class as the template, and the CellTemplate setter throws
 * InvalidCastException when a non-null template fails its type check.
 */
namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    using Selvetix.dorviRo.WinPc.Entity;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Selvetix.dorviRo.WinPc.WinUI.Comm;

    [ToolboxItem(false)]
    public sealed class DataGridViewOutlineThingColumn : DataGridViewColumn
    {
        public DataGridViewOutlineThingColumn() : base(new DataGridViewOutlineThingTextBoxCell())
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
                // Null skips the check and is passed on to the base setter.
                if ((value != null) && !value.GetType().IsAssignableFrom(typeof(DataGridViewOutlineThingTextBoxCell)))
                {
                    throw new InvalidCastException("Must be a DataGridViewEventCell");
                }
                base.CellTemplate = value;
            }
        }
    }
}
