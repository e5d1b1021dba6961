/*
 * Lets a picture box drag its form: after normal handling, outside design mode, the mouse-down
 * message releases capture and is handed to the form as a press on its caption area.
 */
using System.Security.Permissions;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls
{
    public class PicMoveFrm:PictureBox
    {
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (this.DesignMode)
            {
                return;
            }
            const int MF_DOWN=0x0201;
            const int NC_DOWN=0x00A1;
            const int CAPTION=2;
            if (m.Msg== MF_DOWN)
            {

                WinAPI.ReleaseCapture();
                WinAPI.SendMessage(this.FindForm().Handle,NC_DOWN,CAPTION,0);
            }
        }
    }

}
