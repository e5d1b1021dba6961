using System.ComponentModel;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Sys;

namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    /// <summary>
    /// The operator between two conditions of a tag expression, placed by UcTagExp between its
    /// items. Starts on "并且".
    /// </summary>
    [ToolboxItem(false)]
    public sealed class ComboBoxOP : ComboBox
    {
        /// <summary>
        /// The operator words TagParse reads, in the order of the shown items.
        /// </summary>
        private static readonly string[] OPS = new string[] {
            TagParse.TagSyntaxElement.AND_OP,
            TagParse.TagSyntaxElement.OR_OP,
            TagParse.TagSyntaxElement.MINUS_OP };

        public ComboBoxOP()
        {
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FormattingEnabled = true;
            this.Items.AddRange(new object[] { "并且", "或者", "排除" });
            this.Margin = new Padding(0, 3, 0, 3);
            this.Width = 60;
            this.SelectedIndex = 0;
        }

        /// <summary>
        /// 操作符: "and", "or" or "minus".
        /// </summary>
        public string OP
        {
            get { return OPS[this.SelectedIndex < 0 ? 0 : this.SelectedIndex]; }
        }
    }
}
