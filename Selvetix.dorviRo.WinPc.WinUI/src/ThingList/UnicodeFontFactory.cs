/*
 * Supplies iTextSharp with a font that can render Chinese text when it asks for one. GetFont
 * ignores the requested name, encoding, embedding and caching arguments and builds its font from
 * the first font file it finds, keeping only size, style and color.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.IO;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    public class UnicodeFontFactory : IFontProvider
    {
        private static readonly string arialFontPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf");
        private static readonly string msyhPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "msyh.ttf");
        private static readonly string songPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "msyh.ttf");
        // Mono 下系统字体目录没有上面的字体: 用 Debian 的 fonts-wqy-microhei
        private static readonly string wqyPath = "/usr/share/fonts/truetype/wqy/wqy-microhei.ttc";
        /// <summary>
        /// 获取支持中文的字体，优先使用程序目录下的字体文件
        /// </summary>
        public Font GetFont(string fontname, string encoding, bool embedded, float size, int style, BaseColor color, bool cached)
        {
            // The ",0" suffix selects the first font inside a TrueType collection file; the
            // existence check uses the path without it.
            string fontpath = Application.StartupPath + "\\font\\MSYH.TTC,0";
            // Search order: MSYH.TTC in the font folder beside the executable, then the system
            // msyh.ttf, then songPath, then the WenQuanYi collection, and arial.ttf last.
            if (!File.Exists(Application.StartupPath + "\\font\\MSYH.TTC"))
            {
                fontpath = msyhPath;
                if (!File.Exists(msyhPath))
                {
                    if (!File.Exists(songPath))
                        fontpath = File.Exists(wqyPath) ? wqyPath + ",0" : arialFontPath;
                    else
                        fontpath = songPath;
                }
            }
            // IDENTITY_H lets any Unicode glyph in the font be used, and EMBEDDED writes the font
            // into the PDF. A new BaseFont is created on every call.
            return new Font(BaseFont.CreateFont(fontpath, BaseFont.IDENTITY_H, BaseFont.EMBEDDED), size, style, color);
        }
    }

}
