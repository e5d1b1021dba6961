/*
 * Turns stored items into shareable forms: plain text with a footer link, HTML fragments, PDF
 * files through iTextSharp's XML worker, Word documents through Word automation, and a static HTML
 * site with a navigation tree. The PDF, Word and site exports reload each item, decrypt the body
 * when the item is flagged encrypted, resolve and decrypt attachments, and then rewrite tags with
 * regular expressions. The tree and list exports recurse through children and append <ul>/<li>
 * markup to one StringBuilder passed by ref. The site export also writes one page per item into
 * folders that mirror the hierarchy. The only instance state is the cached page template in
 * htmStr.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using System.Drawing;
using Selvetix.dorviRo.WinPc.WinUI.Annex;
using System.Drawing.Imaging;
using iTextSharp.tool.xml;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList {
	/// <summary>
	/// 共享助手类
	/// </summary>
	public sealed class ShareHelper {
		#region 代码类改变时不允许修改

		/// <summary>
		/// The percent-encoded form of CR LF (%0d, %0a). It is used in place of SPEAR whenever a
		/// caller passes isEmail as true.
		/// </summary>
		private const string SPEAR_MAIL = "%0d%0a";
		private const string SPEAR = "\r\n";

		/// <summary>
		/// 获取一条事项的文本信息，含标题，内容，末尾信息
		/// </summary>
		/// <param name="thing">事项对象</param>
		/// <param name="isEmail">是否为email调用</param>
		/// <returns></returns>
		public string GetOneThingText( Thing thing, bool isEmail ) {
			if ( thing == null ) {
				return "";
			}
			// The title and body are reloaded from storage by id and recurrence id. The passed
			// object still decides whether decryption happens, through thing.IsEncrypt.
			Thing t = new ThingSys().Get( thing.ThingId, thing.RecurId );
			if ( t == null ) {
				return "";
			}
			StringBuilder bodyEml = new StringBuilder();
			// Layout is a leading break, the title, and two breaks. A non-blank body adds two more
			// breaks, the body as plain text and one break. The footer comes last. Example with
			// SPEAR, title "A" and body "<p>b</p>": "\r\nA\r\n\r\n\r\n\r\n" +
			// Html2Text("<p>b</p>") + "\r\n" + footer.
			bodyEml.Append( isEmail ? SPEAR_MAIL : SPEAR );
			bodyEml.Append( t.Title ).Append( isEmail ? SPEAR_MAIL : SPEAR ).Append( isEmail ? SPEAR_MAIL : SPEAR );
			string body = t.Body;
			// A null or whitespace-only body is skipped, so such an item yields only the title and
			// the footer.
			if ( body != null && !string.IsNullOrEmpty( body.Trim() ) ) {
				if ( thing.IsEncrypt ) {
					// The body must be decrypted before Html2Text runs, because the stored text is
					// not HTML while the flag is set.
					body = PubSecurity.SimpleDecryptStr( body );
				}
				bodyEml.Append( isEmail ? SPEAR_MAIL : SPEAR ).Append( isEmail ? SPEAR_MAIL : SPEAR );
				bodyEml.Append( Tool.Html2Text( body ) ).Append( isEmail ? SPEAR_MAIL : SPEAR );
			}
			bodyEml.Append( GetBottomText( isEmail ) );
			return bodyEml.ToString();

		}

		/// <summary>
		/// 返回共享的末尾内容
		/// </summary>
		/// <param name="isEmail">是否为email调用</param>
		/// <returns></returns>
		private string GetBottomText( bool isEmail ) {
			StringBuilder str = new StringBuilder();
			// Two breaks separate the footer from the text above it. The footer is a fixed label
			// followed by ConfigCenter.ProUrl.
			str.Append( isEmail ? SPEAR_MAIL : SPEAR ).Append( isEmail ? SPEAR_MAIL : SPEAR );
			str.Append( "来自思事 " ).Append( ConfigCenter.ProUrl );
			return str.ToString();
		}

		/// <summary>
		/// 返回共享的末尾内容
		/// </summary>
		/// <returns></returns>
		public string GetBottomHtml() {
			// The HTML counterpart of GetBottomText. It is a single link to ConfigCenter.ProUrl
			// that opens in a new window.
			return "<p><a href='" + ConfigCenter.ProUrl + "'  target='_blank'>思事</a></p>";
		}

		/// <summary>
		/// 将指定的内容写入到文件中，该文件扩展名为htm，并返回该文件的全路径
		/// </summary>
		/// <param name="fileName">文件名</param>
		/// <param name="body">页面内容</param>
		/// <returns></returns>
		public string ToWebFile( string fileName, string body ) {
			Directory.CreateDirectory( Application.StartupPath + "\\temp" );
			// A random suffix from 0 to 99 is appended to the name, e.g. "note" becomes
			// "...\temp\note37.htm". WriteAllText overwrites a file that already has that name.
			string path = Application.StartupPath + "\\temp\\" + fileName + new Random().Next( 100 ) + ".htm";
			File.WriteAllText( path, body, Encoding.UTF8 );
			return path;
		}

		/// <summary>
		/// 文本转HTML,指定字体大小
		/// </summary>
		/// <param name="body">文本内容</param>
		/// <param name="title">标题内容，可以为null或为空，如果不为空，在上方显示标题</param>
		/// <returns></returns>
		public string GetHtml( string body, string title ) {
			// The body is inserted unchanged inside a div. A non-empty title is placed above it as
			// a centered 16px paragraph with 30px bottom padding.
			StringBuilder strHtml = new StringBuilder();
			strHtml.Append( "<div>" );
			if ( !string.IsNullOrEmpty( title ) ) {
				strHtml.Append( "<p style='width:100%;text-align:center;font-size:16px;padding-bottom:30px'>" + title + "</p>" );
			}
			strHtml.Append( body );
			strHtml.Append( "</div>" );
			return strHtml.ToString();
		}

		/// <summary>
		/// 得到用于队写word 的 html页面，指定字体大小
		/// </summary>
		/// <param name="body">队该HTML里的内容处理</param>
		/// <param name="title">为空或不为空的表题</param>
		/// <returns></returns>
		public string GetWordHtml( string body, string title ) {
			StringBuilder strHtml = new StringBuilder();
			strHtml.Append( "<div>" );
			if ( !string.IsNullOrEmpty( title ) ) {
				strHtml.Append( "<p style='width:100%;text-align:center;font-size:16px;padding-bottom:30px'>" + title + "</p>" );
			}
			// Unlike GetHtml, the body first goes through SetImageMaxWidth, so wide attachment
			// images are capped at 580px.
			strHtml.Append( SetImageMaxWidth( body ) );
			strHtml.Append( "</div>" );
			return strHtml.ToString();
		}

		/// <summary>
		/// 将图片的宽度重新设计,每页最大显示图片的宽度为580像素，返回新的HTML内容
		/// </summary>
		/// <param name="htmlDoc">原始HTML内容</param>
		/// <returns>修改图片尺寸的HTML内容</returns>
		private string SetImageMaxWidth( string htmlDoc ) {
			if ( htmlDoc == null ) {
				return htmlDoc;
			}
			// The annex directory with forward slashes. It is joined with the bare file name from
			// each src to open the image on disk.
			string perPath = AnnexUtil.GetAnnexDirPath().Replace( '\\', '/' );
			StringBuilder sb = new StringBuilder();
			int prevIndex = 0;
			// Group 1 captures the src value between the quotes, and group 0 is the whole tag.
			string pattern = "<img[\\s\\S]+?src=['|\"](\\S+)['|\"][\\s\\S]*?>";
			MatchCollection mc = Regex.Matches( htmlDoc, pattern, RegexOptions.IgnoreCase );
			int width = 580;
			// The result is rebuilt from the matches. Text from prevIndex up to a rewritten tag is
			// copied, then the new tag, then prevIndex moves past it. Skipped tags leave prevIndex
			// alone, so they are copied verbatim with the next gap.
			foreach ( Match m in mc ) {
				// Only tags that carry tag='attAnnex' are considered. Other images keep their
				// markup.
				if ( !Regex.IsMatch( m.Groups[0].Value, "tag=['|\"]attAnnex['|\"]", RegexOptions.IgnoreCase ) ) {
					continue;
				}
				if ( m.Groups.Count < 2 ) {
					continue;
				}
				try {
					// Images up to 580px wide are left as they are. For a 1200px-wide file,
					// width='580px' is inserted just before the tag's last character. If the file
					// cannot be loaded, the exception is swallowed and the tag stays unchanged.
					if ( System.Drawing.Image.FromFile( perPath + GetFileNameForPath( m.Groups[1].Value ) ).Width <= width ) {
						continue;
					}
					string tag = m.Groups[0].Value;
					sb.Append( htmlDoc.Substring( prevIndex, m.Groups[0].Index - prevIndex ) );
					sb.Append( tag.Insert( tag.Length - 1, " width='" + width + "px'" ) );
					prevIndex = m.Groups[0].Index + tag.Length;
				} catch {
				}
			}
			// The tail after the last rewritten tag is copied here. With no rewrites, the whole
			// input comes back unchanged.
			sb.Append( htmlDoc.Substring( prevIndex ) );
			return sb.ToString();
		}

		/// <summary>
		/// 返回文件名
		/// 传入文件路径可以是相对路径或带域名的绝对路径
		/// </summary>
		/// <param name="path">文件路径</param>
		/// <returns></returns>
		private static string GetFileNameForPath( string path ) {
			// The directory part is cut at the last '/', or at the last '\' only when there is no
			// '/'. Any query string is then dropped. Example: "../annex/a.png?v=2" becomes
			// "a.png".
			int index = path.LastIndexOf( '/' );
			if ( index < 0 ) {
				index = path.LastIndexOf( '\\' );
			}
			if ( index != -1 ) {
				path = path.Substring( index + 1 );
			}
			index = path.LastIndexOf( '?' );
			if ( index != -1 ) {
				path = path.Substring( 0, index );
			}
			return path;
		}

		#endregion

		#region 事项打印、输出

		/// <summary>
		/// 打印事项
		/// </summary>
		/// <param name="thing"></param>
		public void OutThingTreeToPdf( Thing thing ) {
			if ( thing == null ) {
				return;
			}
			// Opens a modal export dialog owned by the main form. OutThingTreeToWord opens the
			// same form with true instead of false.
			new FrmOutThing( thing, false ).ShowDialog( ConfigCenter.MainForm );
		}

		/// <summary>
		/// 导出事项到pdf文件中。
		/// </summary>
		/// <param name="thing"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		public bool OutThingTreeToPdf( Thing thing, string path ) {
			// The path comes without an extension; ".pdf" is appended later. The method returns
			// false for a null item or an empty path.
			if ( thing == null || path == "" ) {
				return false;
			}
			// Fills ChildList with the descendants, so that BuildTreeHtml has a tree to walk.
			new ThingSys().SetDescendantsTree( thing );
			StringBuilder strHtml = new StringBuilder( "<html><head></head><body>" );
			strHtml.Append( "<div>" );
			strHtml.Append( "<p style='width:100%;text-align:center;font-size:16px;padding-bottom:30px'>" + thing.Title + "</p>" );
			// Only bodies longer than one character are emitted. Decryption writes back into
			// thing.Body, so the caller's object ends up holding the plain text.
			if ( thing.Body.Length > 1 ) {
				strHtml.Append( "<p>" );
				if ( thing.IsEncrypt ) {
					thing.Body = PubSecurity.SimpleDecryptStr( thing.Body );
				}
				// Attachment paths are resolved only when not already set, then the attachments
				// are decrypted. Both steps run before SetImageMaxWidthForPdf, which opens the
				// attachment images to measure them.
				if ( !thing.IsSetAnnexPath ) {
					AnnexUtil.ReplaceAnnexPath( thing, null );
				}
				AnnexUtil.DecryptAnnex( thing );
				strHtml.Append( SetImageMaxWidthForPdf( thing.Body ) );
				strHtml.Append( "</p>" );
			}
			//生成树形条目
			BuildTreeHtml( thing.ChildList, ref strHtml, true );
			strHtml.Append( "</div>" );
			strHtml.Append( "</body></html>" );
			bool result = false;
			// Appends "1" until no file exists, so "out" becomes "out1", then "out11", and an
			// earlier export is not overwritten.
			for ( ; File.Exists( path + ".pdf" ); path += "1" ) {
			}
			try {
				// Html2Pdf already turns conversion errors into false. This catch keeps result
				// false for anything else that throws.
				result = Html2Pdf( strHtml.ToString(), path + ".pdf" );
			} catch {
			}
			// Temporary files are cleared whether the conversion succeeded or not.
			new Tool().ClearTemp();
			return result;
		}

		/// <summary>
		/// 导出事项树到word中
		/// </summary>
		/// <param name="thing">事项根节点</param>
		public void OutThingTreeToWord( Thing thing ) {
			if ( thing == null ) {
				return;
			}
			new FrmOutThing( thing, true ).ShowDialog( ConfigCenter.MainForm );
		}

		/// <summary>
		/// 导出事项树到word中
		/// </summary>
		/// <param name="thing">事项根节点</param>
		/// <param name="path">导出路径</param>
		public bool OutTreeToWord( Thing thing, string path ) {
			if ( thing == null || path == "" ) {
				return false;
			}
			// Builds the same page as the PDF export. Here images are capped only in width (580px)
			// through SetImageMaxWidth.
			new ThingSys().SetDescendantsTree( thing );
			StringBuilder strHtml = new StringBuilder( "<html><head></head><body>" );
			strHtml.Append( "<div>" );
			strHtml.Append( "<p style='width:100%;text-align:center;font-size:16px;padding-bottom:30px'>" + thing.Title + "</p>" );
			if ( thing.Body.Length > 1 ) {
				strHtml.Append( "<p>" );
				if ( thing.IsEncrypt ) {
					thing.Body = PubSecurity.SimpleDecryptStr( thing.Body );
				}
				if ( !thing.IsSetAnnexPath ) {
					AnnexUtil.ReplaceAnnexPath( thing, null );
				}
				AnnexUtil.DecryptAnnex( thing );
				strHtml.Append( SetImageMaxWidth( thing.Body ) );
				strHtml.Append( "</p>" );
			}
			//生成树形条目
			BuildTreeHtml( thing.ChildList, ref strHtml, false );
			strHtml.Append( "</div>" );
			strHtml.Append( "</body></html>" );
			//转为临时文件，因为WB中默认操作的是htm文档
			string path_htm = ToTempFile( "outTemp", strHtml.ToString() );
			// The page is first written to a temp .htm file, because Htm2Wrod loads it by
			// navigating to a file path.
			bool result = false;
			for ( ; File.Exists( path + ".doc" ); path += "1" ) {
			}
			try {
				result = Htm2Wrod( path_htm, path + ".doc" );
			} catch ( Exception e ) {
				Log.WriteLog( Log.FormatException( e, "outWord" ) );
				// On failure the user sees a persistent message saying that Word must be
				// installed.
				Tool.DisMsgAtMainNoAutoDisappear( "导出失败,导出word，本机必须有Ms Word 软件" );
			}
			new Tool().ClearTemp();
			return result;
		}

		/// <summary>
		/// 生成树形批量pdf词条
		/// </summary>
		private void BuildTreeHtml( IList<Thing> ls, ref StringBuilder sb, bool isPdf ) {
			// For each child, an <li> is written with the title and, when there is a body, a
			// paragraph. Recursion then writes the child's own ChildList as another <ul>; a child
			// with an empty list yields "<ul></ul>".
			sb.Append( "<ul>" );
			foreach ( var item in ls ) {
				// Each child is reloaded to get its title and body. Recursion follows the original
				// item's ChildList, not the reloaded object.
				Thing ts = ThingSys.GetBase( item.ThingId, item.RecurId );
				sb.Append( "<li>" + ts.Title );
				// An empty body, or one that is only "<br>", counts as no content, so the item
				// shows just its title.
				if ( ts.Body.Length < 1 || ts.Body == "<br>" ) {
					sb.Append( "</li>" );
				} else {
					if ( ts.IsEncrypt ) {
						ts.Body = PubSecurity.SimpleDecryptStr( ts.Body );
					}
					if ( !ts.IsSetAnnexPath ) {
						AnnexUtil.ReplaceAnnexPath( ts, null );
					}
					AnnexUtil.DecryptAnnex( ts );
					string bodyStr = ts.Body.Trim();
					// isPdf chooses between the PDF limits (600×900) and the Word width limit
					// (580px).
					bodyStr = isPdf ? SetImageMaxWidthForPdf( bodyStr ) : SetImageMaxWidth( bodyStr );
					sb.Append( "<p>" + bodyStr + "</p></li>" );
				}
				BuildTreeHtml( item.ChildList, ref sb, isPdf );
			}
			sb.Append( "</ul>" );
		}

		/// <summary>
		/// 输出到html文件，publish
		/// </summary>
		/// <param name="param"></param>
		/// <param name="order"></param>
		public void OutToHtml( ThingListParam param, ThingsOrderParam order ) {
			// Opens the export dialog for a list selection, owned by the main form.
			new FrmOutThing( param ).ShowDialog( ConfigCenter.MainForm );
		}

		/// <summary>
		/// 输出到html文件
		/// </summary>
		/// <param name="path"></param>
		/// <param name="param"></param>
		public bool OutToHtml( string path, ThingListParam param ) {
			if ( path == "" ) {
				return false;
			}
			// In tree mode, param.Factor is used as the root item's id with an empty recurrence
			// id. In list mode, items come from the list provider, and only entries that are items
			// are kept.
			if ( param.ListType == emThingListType.Tree ) {//生成树方式输出
				Thing thing = ThingSys.GetBase( param.Factor, "" );
				if ( thing == null ) {
					return false;
				}
				//生成结构 并清除临时文件
				BuildOutHtmlFolder( path );
				// The asset folders are created first; the pages and the navigation page are
				// written into them afterwards.
				StringBuilder strHtml = new StringBuilder();
				//开始创建根目录
				OutThingTree( thing, path, path, 0, ref strHtml );
				// The navigation page is written last, because it needs the complete tree markup
				// built during the recursion.
				OutNavHtm( path, strHtml );
				new Tool().ClearTemp();
			} else {//按列表方式输出
				ListParallelDataProvider pro = new ListParallelDataProvider();
				// All statuses are included, in custom ascending order.
				pro.BindData( param, emThingStatus.All, new ThingsOrderParam( emThingsOrderField.Custom, emThingsOrderDir.Asc ) );
				IList<ListItemData> lsdata = pro.List;
				IList<Thing> ls = new List<Thing>();
				foreach ( ListItemData item in lsdata ) {
					if ( item.IsThing ) {
						ls.Add( item.Thing );
					}
				}
				// Returns false before anything is created when the list holds no items.
				if ( ls.Count < 1 ) {
					return false;
				}
				//生成结构 并清除临时文件
				BuildOutHtmlFolder( path );
				StringBuilder sb = new StringBuilder();
				OutList( ls, path, path, 0, ref sb );
				OutNavHtm( path, sb );
				new Tool().ClearTemp();
			}
			return true;
		}

		/// <summary>
		/// 生成输出目标结构
		/// </summary>
		/// <param name="path"></param>
		private void BuildOutHtmlFolder( string path ) {
			// Copies fixed assets from the relative "out" folder into <path>\css and the readme
			// into <path>. Relative paths resolve against the current working directory. Overwrite
			// is true, so exporting again into the same folder refreshes the assets.
			Directory.CreateDirectory( path );
			string cssPath = path + "\\css";
			Directory.CreateDirectory( cssPath );
			File.Copy( "out\\css\\bootstrap3.3.7.css", cssPath + "\\bootstrap3.3.7.css" , true);
			File.Copy( "out\\css\\summernote.css", cssPath + "\\summernote.css" , true);
			File.Copy( "out\\css\\jquery.treeview.css", cssPath + "\\jquery.treeview.css" , true);
			File.Copy( "out\\css\\jquery.treeview.js", cssPath + "\\jquery.treeview.js" , true);
			File.Copy( "out\\css\\jquery3.2.1.js", cssPath + "\\jquery3.2.1.js" , true);
			File.Copy( "out\\css\\jquery.cookie.js", cssPath + "\\jquery.cookie.js" , true);
			File.Copy( "out\\css\\file.gif", cssPath + "\\file.gif" , true);
			File.Copy( "out\\css\\folder.gif", cssPath + "\\folder.gif" , true);
			File.Copy( "out\\css\\folder-closed.gif", cssPath + "\\folder-closed.gif" , true);
			File.Copy( "out\\css\\logo108.png", cssPath + "\\logo108.png" , true);
			File.Copy( "out\\css\\treeview-default.gif", cssPath + "\\treeview-default.gif" , true);
			File.Copy( "out\\css\\treeview-default-line.gif", cssPath + "\\treeview-default-line.gif" , true);
			File.Copy( "out\\def.html", cssPath + "\\def.html" , true);
			//复制相关信息
			File.Copy( "out\\使用说明.txt", path + "\\使用说明.txt" , true);
		}
		/// <summary>
		/// 生成导航页面
		/// </summary>
		/// <param name="parentPath"></param>
		/// <param name="sb"></param>
		private void OutNavHtm( string parentPath, StringBuilder sb ) {
			// Replaces the placeholder " %tree%", including its leading space, in out\index.html
			// with the tree markup. The navigation page is written in the export root.
			string str = GetNavHtm().Replace( " %tree%", sb.ToString() );
			File.WriteAllText( parentPath + "\\思事_导航.html", str );
		}

		/// <summary>
		/// 生成文件与文件夹树
		/// </summary>
		/// <param name="ls">事项列表</param>
		/// <param name="parentPath">起点目录</param>
		private void OutList( IList<Thing> ls, string parentPath, string rootPath, int level, ref StringBuilder sbNav ) {
			// An empty list emits no <ul> at all.
			if ( ls.Count < 1 ) {
				return;
			}
			sbNav.Append( "<ul>" );
			foreach ( Thing thing in ls ) {
				// A folder item becomes a directory. Its name comes from GetFileName and gets "1"
				// appended until no sibling directory has it. Its children come from
				// ThingSys.GetChilds and are handled in list mode one level deeper. Any other item
				// is exported as a page tree.
				if ( thing.ThingType == emThingType.Folder ) {
					string fileName = GetFileName( thing.Title );
					for ( ; HasSameNameDir( fileName, parentPath ); fileName += "1" ) {
					}
					string paDir = parentPath + "\\" + fileName;
					Directory.CreateDirectory( paDir );
					sbNav.Append( "<li><span class='folder'>" + thing.Title + "</span>" );
					//以list处理
					IList<Thing> ls2 = ThingSys.GetChilds( thing.ThingId, emThingStatus.All );
					OutList( ls2, paDir, rootPath, level + 1, ref sbNav );
					sbNav.Append( "</li>" );
				} else {
					OutThingTree( thing, parentPath, rootPath, level, ref sbNav );
				}
			}
			sbNav.Append( "</ul>" );
		}

		/// <summary>
		/// 是否有相同名称的目录
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private bool HasSameNameDir( string name, string parentPath ) {
			// Compares the names of the immediate subdirectories with exact ordinal equality.
			// GetDirectories throws if parentPath does not exist.
			DirectoryInfo di = new DirectoryInfo( parentPath );
			if ( di == null ) {
				return false;
			}
			foreach ( DirectoryInfo item in di.GetDirectories() ) {
				if ( item.Name == name ) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 根据根结点生成分层title的树，在每层中再分文件及下一层一文件夹的方式组织存放
		/// </summary>
		/// <param name="thing"></param>
		/// <param name="parentPath"></param>
		/// <param name="level"></param>
		private void OutThingTree( Thing thing, string parentPath, string rootPath, int level, ref StringBuilder sbNav ) {
			// Loads the descendants so that OutThingToHtml can recurse through ChildList.
			new ThingSys().SetDescendantsTree( thing );
			string fileName = GetFileName( thing.Title );
			OutThingToHtml( thing, parentPath, fileName, rootPath, level, ref sbNav );
		}

		/// <summary>
		/// 根据一事项生成html文件和以下事项的文件夹树
		/// </summary>
		/// <param name="thing">当前事项</param>
		/// <param name="parentPath">文件的目标位置</param>
		/// <param name="fileName">文件名，可能与事项title不同</param>
		/// <param name="level">当前所在层次，由根为0开始,用于正确设置css相对路径</param>
		/// <param name="sbNav">生成导航树的StringBuilder</param>
		private void OutThingToHtml( Thing thing, string parentPath, string fileName, string rootPath, int level, ref StringBuilder sbNav ) {
			//1验证文件名唯一性...............................................
			for ( ; HasSameNameFile( fileName + ".html", parentPath ); fileName += "1" ) {
			}
			//2生成文件................................
			OutThingOneHtml( thing, parentPath, fileName, level );
			//3生成导航树名
			string htmlPath = parentPath + "\\" + fileName + ".html";
			// The link is made relative to the export root with forward slashes. Example: rootPath
			// "D:\exp" and page "D:\exp\A\b.html" give "A/b.html", which is passed to toSrc.
			htmlPath = htmlPath.Replace( rootPath + "\\", "" );
			htmlPath = htmlPath.Replace( "\\", "/" );
			sbNav.Append( "<li><span class='file'><a href=\"javascript:toSrc('" + htmlPath + "')\">" + thing.Title + "</a></span>" );
			//4生成子目录及子文件
			IList<Thing> subLs = thing.ChildList;
			// Children go into a folder named like this item's page without ".html", e.g.
			// "Plan.html" sits beside "Plan\". Children use level + 1, so their pages prefix css
			// paths with one more "../".
			if ( subLs.Count > 0 ) {
				string nextSubDir = parentPath + "\\" + fileName;
				Directory.CreateDirectory( nextSubDir );
				int lev = level + 1;
				sbNav.Append( "<ul>" );
				foreach ( Thing item in subLs ) {
					string subFileName = GetFileName( item.Title );
					OutThingToHtml( item, nextSubDir, subFileName, rootPath, lev, ref sbNav );
				}
				sbNav.Append( "</ul>" );
			}
			//5生成结束
			sbNav.Append( "</li>" );
		}

		/// <summary>
		/// 指定目录，是否存在相同的文件名
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private bool HasSameNameFile( string name, string parentPath ) {
			// Same scan as HasSameNameDir, but over files. The caller passes the name with its
			// ".html" extension.
			DirectoryInfo di = new DirectoryInfo( parentPath );
			if ( di == null ) {
				return false;
			}
			foreach ( FileInfo item in di.GetFiles() ) {
				if ( item.Name == name ) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 由一个Thing生成一个HTML文件，文件名与传入的title名可能不同
		/// </summary>
		/// <param name="note">一个Thing实体，不需要加载内容</param>
		/// <param name="parentPath">父目录的路径</param>
		/// <param name="fileName">仅传入文件名，不带后缀</param>
		/// <param name="level">层次信息</param>
		private void OutThingOneHtml( Thing note, string parentPath, string fileName, int level ) {
			// The item is reloaded because the passed object need not carry its body. Nothing is
			// written if the item is no longer found.
			Thing thing = ThingSys.GetBase( note.ThingId, note.RecurId );
			if ( thing == null ) {
				return;
			}
			//解密处理
			if ( thing.IsEncrypt ) {
				thing.Body = PubSecurity.SimpleDecryptStr( thing.Body );
			}
			if ( !thing.IsSetAnnexPath ) {
				AnnexUtil.ReplaceAnnexPath( thing, null );
			}
			AnnexUtil.DecryptAnnex( thing );
			//复制附件，替换文件位置，存到目标位置
			string body = thing.Body;
			//将附件复制到目标文件夹
			CopyAnnex( body, parentPath );
			//替换相对路径
			body = ReplaceAnnexPath( body, "annex\\" );
			//生成 html文件
			body = ReplaceBodyContent( body, thing.Title, GetCssPath( level ) );
			// Attachments were copied into <parentPath>\annex\ and each src was rewritten to
			// "annex\name", so the links resolve relative to this page. The template received the
			// css prefix for this level.
			File.WriteAllText( parentPath + "\\" + fileName + ".html", body );
		}

		/// <summary>
		/// 根据层次信息返回css相对位置
		/// </summary>
		/// <param name="lev"></param>
		private string GetCssPath( int lev ) {
			// Level 0 gives "". Level 2 gives "../../", which leads back to the root css folder
			// from two folders down.
			if ( lev < 1 ) {
				return "";
			}
			StringBuilder sb = new StringBuilder();
			for ( int i = 1; i <= lev; i++ ) {
				sb.Append( "../" );
			}
			return sb.ToString();
		}

		/// <summary>
		/// 拷贝附件
		/// </summary>
		/// <param name="body">包含附件路径的内容</param>
		/// <param name="path">目标路径</param>
		private void CopyAnnex( string body, string path ) {
			// Copies every attachment file name found in the body from the app's annex directory.
			// The annex folder is created only when there is at least one name. A file that fails
			// to copy is skipped silently.
			string annexPath = AnnexUtil.GetAnnexDirPath();
			IList<string> ls = AnnexUtil.GetFilesName( body );
			if ( ls == null || ls.Count < 1 ) {
				return;
			}
			string paAnnex = path + "\\annex\\";
			Directory.CreateDirectory( paAnnex );
			foreach ( string name in ls ) {
				try {
					File.Copy( annexPath + name, paAnnex + name, true );
				} catch ( Exception ) {
				}
			}
		}

		/// <summary>
		/// 替换附件路径
		/// </summary>
		/// <param name="htmlDoc">内容</param>
		/// <param name="annexPath">相对根路径</param>
		/// <returns></returns>
		private string ReplaceAnnexPath( string htmlDoc, string annexPath ) {
			// Bodies that are null or shorter than 10 characters are returned unchanged.
			if ( htmlDoc == null || htmlDoc.Length < 10 ) {
				return htmlDoc;
			}
			StringBuilder sb = new StringBuilder();
			int prevIndex = 0;
			// Matches any tag with a src, not only img. Only tags marked attAnnex are changed, and
			// only the captured src value is replaced. Example: a src pointing into the annex
			// folder at x.png becomes "annex\x.png".
			string pattern = "<[\\s\\S]+?src=['|\"](\\S+)['|\"][\\s\\S]+?>";
			MatchCollection mc = Regex.Matches( htmlDoc, pattern, RegexOptions.IgnoreCase );
			foreach ( Match m in mc ) {
				if ( !Regex.IsMatch( m.Groups[0].Value, "tag=['|\"]attAnnex['|\"]", RegexOptions.IgnoreCase ) ) {
					continue;
				}
				if ( m.Groups.Count >= 2 ) {
					sb.Append( htmlDoc.Substring( prevIndex, m.Groups[1].Index - prevIndex ) );
					sb.Append( annexPath ).Append( AnnexUtil.GetFileNameForPath( m.Groups[1].Value ) );
					prevIndex = m.Groups[1].Index + m.Groups[1].Length;
				}
			}
			sb.Append( htmlDoc.Substring( prevIndex ) );
			return sb.ToString();
		}

		/// <summary>
		/// Cache for the page template, filled on first access through HtmlStr. If the template
		/// file is empty, the cache stays "" and the file is read again on every access.
		/// </summary>
		private string htmStr = "";

		/// <summary>
		/// 读取模板内容
		/// </summary>
		private string HtmlStr {
			get
			{
				if ( htmStr == "" ) {
					htmStr = File.ReadAllText( "out\\out.html", Encoding.UTF8 );
				}
				return htmStr;
			}
		}
		/// <summary>
		/// 生成导航页模板
		/// </summary>
		/// <returns></returns>
		private string GetNavHtm() {
			// Unlike the page template, the navigation template is read from disk on every call.
			return File.ReadAllText( "out\\index.html", Encoding.UTF8 );
		}


		/// <summary>
		/// 用html页面模板替换标题、样式路径及body部分
		/// </summary>
		/// <param name="body"></param>
		/// <returns></returns>
		private string ReplaceBodyContent( string body, string title, string cssPath ) {
			// Placeholders are replaced in the order title, cssPath, body. Placeholder text inside
			// the body is left alone, but a title containing "%cssPath%" or "%body" would be
			// expanded.
			return HtmlStr.Replace( "%title", title ).Replace( "%cssPath%", cssPath ).Replace( "%body", body );
		}
		/// <summary>
		/// 将body内容中的图片内容全部转变为base64内容插入
		/// </summary>
		/// <param name="body"></param>
		/// <returns></returns>
		public string BodyImageToBase64( string body, out bool hasImg ) {
			// hasImg becomes true only when at least one image was actually embedded.
			hasImg = false;
			if ( body == null || body.Length < 10 ) {
				return body;
			}
			string perPath = AnnexUtil.GetAnnexDirPath().Replace( '\\', '/' );
			StringBuilder sb = new StringBuilder();
			int prevIndex = 0;
			string pattern = "<[\\s\\S]+?src=['|\"](\\S+)['|\"][\\s\\S]+?>";
			MatchCollection mc = Regex.Matches( body, pattern, RegexOptions.IgnoreCase );
			foreach ( Match m in mc ) {
				if ( Regex.IsMatch( m.Groups[0].Value, "tag=['|\"]attAnnex['|\"]", RegexOptions.IgnoreCase ) ) {
					if ( m.Groups.Count >= 2 ) {
						// Only attachment-marked tags whose file exists in the annex directory and
						// converts successfully are embedded. All others keep their original src.
						string path = perPath + GetFileNameForPath( m.Groups[1].Value );
						FileInfo fi = new FileInfo( path );
						if ( fi.Exists ) {
							string imgBase64 = ImgToBase64String( path );
							if ( !string.IsNullOrEmpty( imgBase64 ) ) {
								sb.Append( body.Substring( prevIndex, m.Groups[1].Index - prevIndex ) );
								// The MIME subtype is the file extension without its dot, e.g.
								// ".png" gives "data:image/png;base64,".
								string imgBase = "data:image/" + fi.Extension.Substring( 1 ) + ";base64,";
								sb.Append( imgBase );
								sb.Append( imgBase64 );
								prevIndex = m.Groups[1].Index + m.Groups[1].Length;
								hasImg = true;
							}
						}
					}
				}
			}
			sb.Append( body.Substring( prevIndex ) );
			return sb.ToString();
		}

		/// <summary>
		/// 图片转base64字符串
		/// </summary>
		/// <param name="imagePath"></param>
		/// <returns></returns>
		private string ImgToBase64String( string imagePath ) {
			try {
				// Decodes the image and re-encodes it as JPEG in memory. Any failure returns null,
				// and the caller then leaves the src as it was.
				Bitmap bmp = new Bitmap( imagePath );
				MemoryStream ms = new MemoryStream();
				bmp.Save( ms, ImageFormat.Jpeg );
				byte[] arr = new byte[ms.Length];
				ms.Position = 0;
				ms.Read( arr, 0, (int)ms.Length );
				ms.Close();
				return Convert.ToBase64String( arr );
			} catch {
				return null;
			}

		}

		#region 生成pdf相关函数			
		/// <summary>
		/// 将html内容保存到pdf文档中
		/// </summary>
		/// <param name="html">代码</param>
		/// <param name="pdfPath">文件路径</param>
		public bool Html2Pdf( string html, string pdfPath ) {
			// The XML worker parses XHTML, so empty tags are first closed by ReplaceHtmlTag. The
			// method returns false for empty input or for any failure while converting or writing.
			if ( string.IsNullOrEmpty( html ) ) {
				return false;
			}
			//修改内容
			string htmlText = ReplaceHtmlTag( html );
			//保文档
			try {
				byte[] file = ConvertHtmlTextToPDF( htmlText );
				File.WriteAllBytes( pdfPath, file );
				return true;
			} catch ( Exception ) {
				//内容有误不能生成pdf时处理
				return false;
			}

		}

		/// <summary>
		/// 替换文档的不匹配项
		/// </summary>
		/// <param name="htmlDoc">原始内容</param>
		/// <returns>修改后的内容</returns>
		private string ReplaceHtmlTag( string htmlDoc ) {
			if ( htmlDoc == null ) {
				return htmlDoc;
			}
			StringBuilder sb = new StringBuilder();
			int preIndex = 0;
			// First pass closes img tags, e.g. "<img src='a.png'>" becomes "<img src='a.png'/>".
			// Tags already ending in "/>" are kept.
			string pattern = "<img[\\s\\S]+?src=['|\"](\\S+)['|\"][\\s\\S]*?>";
			MatchCollection mc = Regex.Matches( htmlDoc, pattern, RegexOptions.IgnoreCase );
			string str = "";
			foreach ( Match m in mc ) {
				str = m.Groups[0].Value;
				if ( str.EndsWith( "/>" ) ) {
					continue;
				}
				sb.Append( htmlDoc.Substring( preIndex, m.Groups[0].Index - preIndex ) );
				sb.Append( str.Insert( str.Length - 1, "/" ) );
				preIndex = m.Groups[0].Index + str.Length;
			}
			sb.Append( htmlDoc.Substring( preIndex ) );
			htmlDoc = sb.ToString();
			sb.Clear();
			preIndex = 0;
			// Second pass closes <br> tags that carry attributes, e.g. "<br class='x'>" becomes
			// "<br class='x'/>". The bare <br> and <hr> are handled by the replacements below.
			pattern = "<br\\s[\\s\\S]+?>";
			mc = Regex.Matches( htmlDoc, pattern, RegexOptions.IgnoreCase );
			foreach ( Match m in mc ) {
				str = m.Groups[0].Value;
				if ( str.EndsWith( "/>" ) ) {
					continue;
				}
				sb.Append( htmlDoc.Substring( preIndex, m.Groups[0].Index - preIndex ) );
				sb.Append( str.Insert( str.Length - 1, "/" ) );
				preIndex = m.Groups[0].Index + str.Length;
			}
			sb.Append( htmlDoc.Substring( preIndex ) );

			// After closing <br> and <hr>, relative "../annex/" references are replaced with the
			// absolute annex directory, so the parser can load the images from disk.
			return Regex.Replace( Regex.Replace( Regex.Replace( sb.ToString(), "<br>", "<br/>", RegexOptions.IgnoreCase ),
				"<hr>", "<hr/>", RegexOptions.IgnoreCase ), "../annex/", AnnexUtil.GetAnnexDirPath(), RegexOptions.IgnoreCase );
		}

		/// <summary>
		/// 转html为pdf
		/// </summary>
		/// <param name="htmlText"></param>
		/// <returns></returns>
		private byte[] ConvertHtmlTextToPDF( string htmlText ) {
			if ( string.IsNullOrEmpty( htmlText ) ) {
				return null;
			}
			// A4 page with 50pt left and right margins and 40pt top and bottom margins. The open
			// action shows page 1 from its top at zoom 1. Fonts are created through
			// UnicodeFontFactory.
			MemoryStream outputStream = new MemoryStream();//要把PDF写到哪个串流
			MemoryStream msInput = new MemoryStream( Encoding.UTF8.GetBytes( htmlText ) );
			Document doc = new Document( PageSize.A4, 50, 50, 40, 40 );
			PdfWriter writer = PdfWriter.GetInstance( doc, outputStream );
			PdfDestination pdfDest = new PdfDestination( PdfDestination.XYZ, 0, doc.PageSize.Height, 1f );
			doc.Open();//开启Document文件 
			//使用XMLWorkerHelper把Html parse到PDF档格里 
			XMLWorkerHelper.GetInstance().ParseXHtml( writer, doc, msInput, null, Encoding.UTF8, new UnicodeFontFactory() );
			//将pdfDest设定的资料写到PDF档 
			PdfAction action = PdfAction.GotoLocalPage( 1, pdfDest, writer );
			writer.SetOpenAction( action );
			// The document must be closed before ToArray, so the writer has flushed all content.
			// ToArray still works on a closed MemoryStream.
			doc.Close();
			msInput.Close();
			outputStream.Close();
			return outputStream.ToArray();
		}

		/// <summary>
		/// 将图片的宽度重新设计,pdf
		/// </summary>
		/// <param name="htmlDoc"></param>
		/// <returns></returns>
		private string SetImageMaxWidthForPdf( string htmlDoc ) {
			// The PDF variant checks every image with a src, not only attachments. Width and
			// height are capped separately: an 800×500 image gets "width:600px;" and a 500×1200
			// image gets "height:900px;". The style attribute is inserted right after "<img".
			if ( htmlDoc == null ) {
				return htmlDoc;
			}
			string perPath = AnnexUtil.GetAnnexDirPath().Replace( '\\', '/' );
			StringBuilder sb = new StringBuilder();
			int prevIndex = 0;
			string pattern = "<img[\\s\\S]+?src=['|\"](\\S+)['|\"][\\s\\S]+?>";
			MatchCollection mc = Regex.Matches( htmlDoc, pattern, RegexOptions.IgnoreCase );
			foreach ( Match m in mc ) {
				if ( m.Groups.Count < 2 ) {
					continue;
				}
				try {
					System.Drawing.Image img = System.Drawing.Image.FromFile( perPath + GetFileNameForPath( m.Groups[1].Value ) );
					if ( img.Width <= 600 && img.Height <= 900 ) {
						continue;
					}
					string tag = m.Groups[0].Value;
					sb.Append( htmlDoc.Substring( prevIndex, m.Groups[0].Index - prevIndex ) );
					sb.Append( tag.Insert( 4, " style='" + ( img.Width > 600 ? "width:600px;" : "" ) + ( img.Height > 900 ? "height:900px;" : "" ) + "'" ) );
					prevIndex = m.Groups[0].Index + tag.Length;
				} catch {
				}
			}
			sb.Append( htmlDoc.Substring( prevIndex ) );
			return sb.ToString();
		}

		#endregion
		#region 生成word

		/// <summary>
		/// 将html页面导出成word
		/// 1本机必须有word应用
		/// </summary>
		/// <param name="htmPath">html文件路径</param>
		/// <param name="wordPath">word保存路径</param>
		/// <returns></returns>
		public bool Htm2Wrod2( string htmPath, string wordPath ) {
			// Opens the HTML file in a hidden Word instance, sets single line spacing and saves it
			// as a .doc. Any exception yields false. The finally block closes the document and
			// quits Word whether or not saving succeeded.
			Boolean isSucc = false;
			object oMissing = System.Reflection.Missing.Value;
			object Visible = false;
			object readOnly = false;
			object oHtmlPath = htmPath;
			object oWordPath = wordPath;
			Microsoft.Office.Interop.Word.ApplicationClass ac = null;
			Microsoft.Office.Interop.Word.Document wd = null;
			try {
				object format = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocument;
				ac = new Microsoft.Office.Interop.Word.ApplicationClass();
				ac.Visible = false;
				wd = ac.Documents.Open(
					ref oHtmlPath,
					ref readOnly,
					ref Visible,
					ref oMissing,
					ref oMissing,
					ref oMissing,
					ref oMissing,
					ref oMissing,
					ref oMissing,
					ref format,
					ref oMissing,
					ref readOnly,
					ref oMissing,
					ref oMissing,
					ref oMissing,
					ref oMissing
					);
				wd.Paragraphs.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceSingle;
				wd.Paragraphs.LineSpacing = 10f;
				wd.SaveAs(
				   ref oWordPath,
					ref format,
					ref oMissing,//LockComments
					ref oMissing,//Password
					ref oMissing,//AddToRecentFiles
					ref oMissing,//WritePassword
					ref oMissing,//ReadOnlyRecommended
					ref oMissing,//EmbedTrueTypeFonts
					ref oMissing,//SaveNativePictureFormat
					ref oMissing,//SaveFormsData
					ref oMissing,//SaveAsAOCELetter
					ref oMissing,//Encoding
					ref oMissing,//InsertLineBreaks
					ref oMissing,//AllowSubstitutions
					ref oMissing,//LineEnding
					ref oMissing//AddBiDiMarks
					);
				isSucc = true;
			} catch ( Exception ) {//本机必须有word
				isSucc = false;
			} finally {
				if ( wd != null ) {
					wd.Close( ref oMissing, ref oMissing, ref oMissing );
					wd = null;
				}
				if ( ac != null ) {
					ac.Application.Quit( ref oMissing, ref oMissing, ref oMissing );
					ac = null;
				}
			}
			return isSucc;
		}

		/// <summary>
		/// 将html转成word方法2
		/// </summary>
		/// <param name="htmlPath">htm网页</param>
		/// <param name="wordPath">word保存路径</param>
		/// <returns></returns>
		public bool Htm2Wrod( string htmlPath, string wordPath ) {
			// Works in two phases. First it puts the page on the clipboard, then it pastes it into
			// a new Word document and saves it. Clipboard calls need an STA thread.
			bool isSucc = true;
			WebBrowser wbAa = new WebBrowser();
			wbAa.ScriptErrorsSuppressed = true;
			try {//必须采用标准的htm或其它格式，如果采用类似装载在cs中的字符串还是会存在乱码
				wbAa.Navigate( htmlPath );
				// Mono 下 WebBrowser 没有引擎 (一直 Uninitialized, 没有文档): 把 html 原样放到剪贴板上
				if ( Type.GetType( "Mono.Runtime" ) != null ) {
					Clipboard.SetText( File.ReadAllText( htmlPath, Encoding.UTF8 ), TextDataFormat.Html );
				} else {
				// Pumps messages until the page is fully loaded. The loop has no upper bound and
				// returns only when ReadyState reaches Complete.
				while ( wbAa.ReadyState != WebBrowserReadyState.Complete ) {
					Application.DoEvents();
				}
				HtmlDocument htmlDocument = wbAa.Document;
				htmlDocument.ExecCommand( "SelectAll", false, "" );
				htmlDocument.ExecCommand( "Copy", false, "" );
				Clipboard.GetDataObject();
				}
			} catch ( Exception e ) {
				Log.WriteLog( Log.FormatException( e, "outWord" ) );
				isSucc = false;
			} finally {
				if ( wbAa != null ) {
					wbAa.Dispose();
					wbAa = null;
				}
			}
			if ( !isSucc ) {
				return false;
			}
			object path = wordPath;
			Microsoft.Office.Interop.Word.ApplicationClass wordApp = null;
			Microsoft.Office.Interop.Word.Document wordDoc = null;
			object miss = System.Reflection.Missing.Value;
			object format = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocument;
			bool hasClose = false;
			try {
				wordApp = new Microsoft.Office.Interop.Word.ApplicationClass();
				wordDoc = wordApp.Documents.Add( ref miss, ref miss, ref miss, ref miss );
				// Sets 1.5 line spacing and A4 portrait, then pastes the clipboard at the end of
				// the document. hasClose is set only after SaveAs, so only a saved document is
				// closed. Quit runs either way, and errors during cleanup are swallowed.
				wordDoc.Paragraphs.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpace1pt5;
				wordDoc.Paragraphs.LineSpacing = 1f;
				wordDoc.PageSetup.PaperSize = Microsoft.Office.Interop.Word.WdPaperSize.wdPaperA4;
				wordDoc.PageSetup.Orientation = Microsoft.Office.Interop.Word.WdOrientation.wdOrientPortrait;
				wordDoc.Paragraphs.Last.Range.Paste();
				wordDoc.SaveAs( ref path, ref format, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss,
					ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss );
				hasClose = true;
			} catch ( Exception e ) {
				Log.WriteLog( Log.FormatException( e, "outWord" ) );
				isSucc = false;
			} finally {
				try {
					if ( wordDoc != null ) {
						if ( hasClose ) {
							wordDoc.Close( ref miss, ref miss, ref miss );
						}
						wordDoc = null;
					}
					if ( wordApp != null ) {
						wordApp.Quit( ref miss, ref miss, ref miss );
						wordApp = null;
					}
				} catch {
				}
			}
			return isSucc;
		}

		#endregion

		/// <summary>
		/// 将内容保存到临时目录下的html文件中，传入文件名及内容，返回该文件的全路径
		/// </summary>
		/// <param name="fileName">文件名,IE中及EMAIL时有用的名称</param>
		/// <param name="body">内容</param>
		/// <returns></returns>
		public string ToTempFile( string fileName, string body ) {
			// Like ToWebFile, but writes into Tool.GetTempPath() with a random suffix from 0 to
			// 99.
			string path = Tool.GetTempPath() + "\\" + fileName + new Random().Next( 100 ) + ".htm";
			File.WriteAllText( path, body, Encoding.UTF8 );
			return path;
		}

		/// <summary>
		/// 替换文件名中的非法字符
		/// </summary>
		/// <returns></returns>
		public static string FileNameFilter( string str ) {
			//过滤非法字符，使用简单的替换方法
			string illStr = new string( Path.GetInvalidFileNameChars() );
			// Each character that is invalid in file names is replaced with '_', e.g. "a/b:c"
			// becomes "a_b_c".
			for ( int i = 0; i < illStr.Length; i++ ) {
				char tc = illStr[i];
				str = str.Replace( tc, '_' );
			}
			return str;
		}

		/// <summary>
		/// 返回合法的文件名
		/// </summary>
		/// <param name="name">原始名称</param>
		/// <returns></returns>
		public string GetFileName( string name ) {
			string fileName = FileNameFilter( name );
			//过程处理，当文件名长度大于20时需要处理
			if ( fileName.Length >= 20 ) {
				return fileName.Substring( 0, 20 );
			}
			return fileName;
		}


		#endregion
	}
}
