// Stand-in for iTextSharp's XMLWorker (namespace iTextSharp.tool.xml) and the IFontProvider of the
// iText core it plugs into: neither is served by any package here. Only the member the program
// calls is written: XMLWorkerHelper.GetInstance().ParseXHtml(writer, doc, stream, css, encoding,
// fontProvider). It hands the HTML on to HtmlWorker of iTextSharp.LGPLv2.Core and asks the font
// provider for the font of every piece of text, so that Chinese text is written in its font.
using System.IO;
using System.Text;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.pdf;

namespace iTextSharp.text {
	/// <summary>
	/// 提供字体 (代替 iText 核心的 IFontProvider)
	/// </summary>
	public interface IFontProvider {
		Font GetFont( string fontname, string encoding, bool embedded, float size, int style, BaseColor color, bool cached );
	}
}

namespace iTextSharp.tool.xml {
	using iTextSharp.text;

	public class XMLWorkerHelper {
		private static readonly XMLWorkerHelper instance = new XMLWorkerHelper();

		public static XMLWorkerHelper GetInstance() {
			return instance;
		}

		/// <summary>
		/// 将 html 解析后加入到 doc 中; css 流不被使用 (HtmlWorker 只读标签的样式)
		/// </summary>
		public void ParseXHtml( PdfWriter writer, Document doc, Stream inp, Stream inCssFile, Encoding charset, IFontProvider fontProvider ) {
			using ( TextReader reader = new StreamReader( inp, charset ?? Encoding.UTF8 ) ) {
				foreach ( IElement element in HtmlWorker.ParseToList( reader, new StyleSheet() ) ) {
					if ( fontProvider != null ) {
						SetFont( element, fontProvider );
					}
					doc.Add( element );
				}
			}
		}

		/// <summary>
		/// 每段文字 (表格单元格里的也是) 用 fontProvider 给的字体, 保留大小, 样式和颜色
		/// </summary>
		private static void SetFont( IElement element, IFontProvider fontProvider ) {
			PdfPTable table = element as PdfPTable;
			if ( table != null ) {
				foreach ( PdfPRow row in table.Rows ) {
					foreach ( PdfPCell cell in row.GetCells() ) {
						if ( cell == null ) {
							continue;
						}
						if ( cell.Phrase != null ) {
							SetFont( cell.Phrase, fontProvider );
						}
						if ( cell.CompositeElements != null ) {
							foreach ( IElement e in cell.CompositeElements ) {
								SetFont( e, fontProvider );
							}
						}
					}
				}
				return;
			}
			foreach ( Chunk chunk in element.Chunks ) {
				Font f = chunk.Font;
				chunk.Font = fontProvider.GetFont( f.Familyname, BaseFont.IDENTITY_H, true, f.Size, f.Style, f.Color, true );
			}
		}
	}
}
