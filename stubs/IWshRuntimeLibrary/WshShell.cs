// Stand-in for the Windows Script Host COM class WshShell (not available here: no COM, no Windows).
// FrmSet uses it to create the start-up shortcut; here creating one fails, and FrmSet reports that
// automatic start cannot be set on this computer.
using System;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            throw new PlatformNotSupportedException("Windows Script Host");
        }
    }
}
