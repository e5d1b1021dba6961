/*
 * A TreeView with full-row selection and 20-pixel rows that tints the node under the mouse. Mouse
 * moves find the node at the cursor and pass it to NodeHover, which keeps one tinted node at a
 * time in _enNode and resets the previous one to transparent. A right-click selects the clicked
 * node. Because UserPaint is on, OnPaint first hands its device context to the default window
 * procedure before the normal Paint handling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls {
    /// <summary>
    /// 重写 TreeView ，实现鼠标指向时背景变化
    /// </summary>
    [Description("重写 TreeView ，实现鼠标指向时背景变化")]
    public sealed class SelvetixTreeView : TreeView {
        #region Variables
        /// <summary>
        /// The node currently tinted by NodeHover; leaving the control clears its colour but keeps
        /// the reference.
        /// </summary>
        private TreeNode _enNode;
        private Color _enterColor;
        #endregion
        #region init
        public SelvetixTreeView() {
            // Variables
            this._enNode = null;
            this._enterColor = Color.Gainsboro;
            // Main
            this.FullRowSelect = true;
            this.ItemHeight = 20;
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// 鼠标指向时背景颜色
        /// </summary>
        [Description("鼠标指向时背景颜色")]
        public Color EnterColor {
            get { return _enterColor; }
            set { _enterColor = value; }
        }
        #endregion
        #region Override
        /// <summary>
        /// hover 层显示不同颜色
        /// </summary>
        public void NodeHover(TreeNode n) {
            // Null (pointer over empty space) or the same node changes nothing, so the colour is
            // not reapplied on every move.
            if (n == null || n == _enNode) return;
            if (_enNode != null) _enNode.BackColor = Color.Transparent;
            _enNode = n;
            n.BackColor = _enterColor;
        }
        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            // Cursor.Position is taken in screen coordinates and converted to client coordinates
            // for GetNodeAt.
            TreeNode n = GetNodeAt(this.PointToClient(Cursor.Position));
            NodeHover(n);
        }
        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            if (_enNode != null) _enNode.BackColor = Color.Transparent;
        }
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e) {
            base.OnNodeMouseClick(e);
            if (DesignMode) return;
            if (e.Button == MouseButtons.Right) {
                // Makes the right-clicked node the selected one, so a context menu acts on it.
                SelectedNode = e.Node;
                return;
            }
        }
        protected override void OnPaint(PaintEventArgs e) {
            if (this.GetStyle(ControlStyles.UserPaint)) {
                Message m = new Message();
                m.HWnd = this.Handle;
                m.Msg = 0x0318;
                // The handle taken with GetHdc must be given back with ReleaseHdc before
                // base.OnPaint uses the same Graphics.
                m.WParam = e.Graphics.GetHdc();
                m.LParam = (IntPtr)4;
                this.DefWndProc(ref m);
                e.Graphics.ReleaseHdc(m.WParam);
            }
            base.OnPaint(e);
        }
        #endregion
    }
}
