/*
 * Base form with overridable hooks: Esc closing is allowed by default, and closing popups and
 * saving or restoring focus do nothing unless a subclass overrides them.
 */
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI
{
    public class FrmMainParent : Form
    {
        /// <summary>
        /// 最重定义是否允许用 esc 关闭窗口
        /// </summary>
        public virtual bool CanCloseByEsc { get { return true; } }
        public virtual void ClosePopup() { }
        public virtual void SaveFocus() { }
        public virtual void RestoreFocus() { }


    }
}
