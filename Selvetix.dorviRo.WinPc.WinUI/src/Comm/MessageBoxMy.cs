using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// 确定/取消 询问框（可改按钮文字，可选默认按钮），返回 DialogResult.OK 或 DialogResult.Cancel；
    /// WinMsg 为只有确定按钮的系统消息框。
    /// </summary>
    public sealed class MessageBoxMy
    {
        public enum emMsgIcon
        {
            Question,
            Error
        }

        public static DialogResult MsgBoxMy(IWin32Window owner, string msg)
        {
            return MsgBoxMy(owner, msg, "提示", "确定", "取消", emMsgIcon.Question, true);
        }

        /// <param name="isDefOk">true 时默认按钮为确定，false 时为取消（不可恢复的操作）</param>
        public static DialogResult MsgBoxMy(IWin32Window owner, string msg, bool isDefOk)
        {
            return MsgBoxMy(owner, msg, "提示", "确定", "取消", emMsgIcon.Question, isDefOk);
        }

        public static DialogResult MsgBoxMy(IWin32Window owner, string msg, string caption, emMsgIcon icon)
        {
            return MsgBoxMy(owner, msg, caption, "确定", "取消", icon, true);
        }

        public static DialogResult MsgBoxMy(IWin32Window owner, string msg, string caption, emMsgIcon icon, bool isDefOk)
        {
            return MsgBoxMy(owner, msg, caption, "确定", "取消", icon, isDefOk);
        }

        public static DialogResult MsgBoxMy(IWin32Window owner, string msg, string caption, string okText, string cancelText, emMsgIcon icon)
        {
            return MsgBoxMy(owner, msg, caption, okText, cancelText, icon, true);
        }

        private static DialogResult MsgBoxMy(IWin32Window owner, string msg, string caption, string okText, string cancelText, emMsgIcon icon, bool isDefOk)
        {
            using (FrmMsgBox frm = new FrmMsgBox(msg, caption, okText, cancelText, icon, isDefOk))
            {
                return owner == null ? frm.ShowDialog() : frm.ShowDialog(owner);
            }
        }

        public static void WinMsg(IWin32Window owner, string msg, MessageBoxIcon icon)
        {
            MessageBox.Show(owner, msg, Application.ProductName, MessageBoxButtons.OK, icon);
        }

        private sealed class FrmMsgBox : Form
        {
            public FrmMsgBox(string msg, string caption, string okText, string cancelText, emMsgIcon icon, bool isDefOk)
            {
                Text = caption;
                Font = new Font("Microsoft YaHei UI", 9F);
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = MinimizeBox = false;
                ShowIcon = ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterParent;
                AutoSize = true;
                AutoSizeMode = AutoSizeMode.GrowAndShrink;
                Padding = new Padding(12);
                BackColor = Color.White;

                PictureBox pic = new PictureBox();
                pic.Image = (icon == emMsgIcon.Error ? SystemIcons.Error : SystemIcons.Question).ToBitmap();
                pic.Bounds = new Rectangle(new Point(12, 12), pic.Image.Size);

                Label lbl = new Label();
                lbl.Text = msg;
                // 按窗体字体量尺寸 (未加入窗体前标签还是默认字体, 量出的高度放不下一行, 文字不显示)
                lbl.Font = Font;
                // Long text wraps at 420 px.
                lbl.Size = lbl.GetPreferredSize(new Size(420, 0));
                lbl.Location = new Point(60, 14);

                Button btnOk = new Button();
                btnOk.Text = okText;
                btnOk.DialogResult = DialogResult.OK;
                btnOk.AutoSize = true;
                Button btnCancel = new Button();
                btnCancel.Text = cancelText;
                btnCancel.DialogResult = DialogResult.Cancel;
                btnCancel.AutoSize = true;

                FlowLayoutPanel panBtns = new FlowLayoutPanel();
                panBtns.FlowDirection = FlowDirection.RightToLeft;
                panBtns.AutoSize = true;
                panBtns.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                panBtns.Controls.Add(btnCancel);
                panBtns.Controls.Add(btnOk);

                Controls.Add(pic);
                Controls.Add(lbl);
                Controls.Add(panBtns);
                // The buttons go below the taller of icon and text, right-aligned to the text.
                Size btnsSize = panBtns.GetPreferredSize(Size.Empty);
                panBtns.Location = new Point(Math.Max(lbl.Right, 240) - btnsSize.Width, Math.Max(pic.Bottom, lbl.Bottom) + 16);

                AcceptButton = isDefOk ? btnOk : btnCancel;
                CancelButton = btnCancel;
                ActiveControl = isDefOk ? btnOk : btnCancel;
            }
        }
    }
}
