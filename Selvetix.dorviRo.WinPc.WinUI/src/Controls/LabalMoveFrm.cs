using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls
{
    /// <summary>
    /// 按住左键拖动标签即拖动所在的顶层窗口（最大化的窗口不动）。
    /// </summary>
    public class LabalMoveFrm : Label
    {
        private readonly FormDragger dragger = new FormDragger();

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            dragger.Down(this, e, DesignMode);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            dragger.Move();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragger.Up();
        }
    }
}
