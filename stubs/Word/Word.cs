// Stand-in for Microsoft Word's interop (Microsoft.Office.Interop.Word): Word is a host program
// that can't be had here. Only the members the program calls are written. A document collects the
// HTML it is opened from or that is pasted into it (the clipboard's HTML, else its text), and
// SaveAs writes that HTML to the file (an HTML document named .doc, which Word opens). Paper,
// orientation and line spacing are kept but not written.
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Word {
	public enum WdSaveFormat { wdFormatDocument = 0 }
	public enum WdLineSpacing { wdLineSpaceSingle = 0, wdLineSpace1pt5 = 1 }
	public enum WdPaperSize { wdPaperA4 = 7 }
	public enum WdOrientation { wdOrientPortrait = 0 }

	public class ApplicationClass {
		public bool Visible { get; set; }
		public Documents Documents { get; } = new Documents();
		public ApplicationClass Application { get { return this; } }
		public void Quit( ref object saveChanges, ref object originalFormat, ref object routeDocument ) {
		}
	}

	public class Documents {
		public Document Add( ref object template, ref object newTemplate, ref object documentType, ref object visible ) {
			return new Document();
		}

		public Document Open( ref object fileName, ref object confirmConversions, ref object readOnly, ref object addToRecentFiles,
			ref object passwordDocument, ref object passwordTemplate, ref object revert, ref object writePasswordDocument,
			ref object writePasswordTemplate, ref object format, ref object encoding, ref object visible,
			ref object openAndRepair, ref object documentDirection, ref object noEncodingDialog, ref object xmlTransform ) {
			Document doc = new Document();
			doc.Content.Append( File.ReadAllText( (string)fileName, Encoding.UTF8 ) );
			return doc;
		}
	}

	public class Document {
		internal readonly StringBuilder Content = new StringBuilder();
		public Paragraphs Paragraphs { get; }
		public PageSetup PageSetup { get; } = new PageSetup();

		public Document() {
			Paragraphs = new Paragraphs( this );
		}

		public void SaveAs( ref object fileName, ref object fileFormat, ref object lockComments, ref object password,
			ref object addToRecentFiles, ref object writePassword, ref object readOnlyRecommended, ref object embedTrueTypeFonts,
			ref object saveNativePictureFormat, ref object saveFormsData, ref object saveAsAOCELetter, ref object encoding,
			ref object insertLineBreaks, ref object allowSubstitutions, ref object lineEnding, ref object addBiDiMarks ) {
			File.WriteAllText( (string)fileName, Content.ToString(), Encoding.UTF8 );
		}

		public void Close( ref object saveChanges, ref object originalFormat, ref object routeDocument ) {
		}
	}

	public class Paragraphs {
		private readonly Document doc;
		public WdLineSpacing LineSpacingRule { get; set; }
		public float LineSpacing { get; set; }
		public Paragraph Last { get { return new Paragraph( doc ); } }

		internal Paragraphs( Document doc ) {
			this.doc = doc;
		}
	}

	public class Paragraph {
		public Range Range { get; }

		internal Paragraph( Document doc ) {
			Range = new Range( doc );
		}
	}

	public class Range {
		private readonly Document doc;

		internal Range( Document doc ) {
			this.doc = doc;
		}

		/// <summary>
		/// 粘贴剪贴板上的 html (没有时为文本) 到文档末尾
		/// </summary>
		public void Paste() {
			string html = Clipboard.GetText( TextDataFormat.Html );
			doc.Content.Append( string.IsNullOrEmpty( html ) ? Clipboard.GetText() : html );
		}
	}

	public class PageSetup {
		public WdPaperSize PaperSize { get; set; }
		public WdOrientation Orientation { get; set; }
	}
}
