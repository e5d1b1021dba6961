using System;

namespace Selvetix.dorviRo.WinPc.Entity
{
	/// <summary>
	/// Attachment record linked to a thing by ThingId and ThingRId. Its string fields start empty
	/// rather than null.
	/// </summary>
	public sealed class Annex
	{
		private string fileId = "";
		/// <summary>
		/// 附件扩展文件名， 文件名含路径
		/// </summary>
		public string FileId {
			get { return fileId; }
			set { fileId = value; }
		}

		private string fileName = "";
		/// <summary>
		/// 附件原始文件名， 文件名含路径
		/// </summary>
		public string FileName {
			get { return fileName; }
			set { fileName = value; }
		}

		private string thingId = "";
		public string ThingId {
			get { return thingId; }
			set { thingId = value; }
		}
		private string thingRId = "";
		public string ThingRId {
			get { return thingRId; }
			set { thingRId = value; }
		}
		/// <summary>
		/// 附件是否是需要上传的附件（包括新加的附件， 以及加进去的云附件）
		/// </summary>
		private bool isUpload;

		public bool IsUpload {
			get { return isUpload; }
			set { isUpload = value; }
		}

		private DateTime fileLastModify;
		public DateTime FileLastModify {
			get { return fileLastModify; }
			set { fileLastModify = value; }
		}

		private DateTime createTime;
		public DateTime CreateTime {
			get { return createTime; }
			set { createTime = value; }
		}
	}
}
