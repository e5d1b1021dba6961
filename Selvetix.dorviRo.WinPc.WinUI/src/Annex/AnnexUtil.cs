/*
 * Handles image attachments for a thing's HTML body. Images that come from a URL, a local file or
 * a base64 data URI are copied into the annex folder under a generated "AttAnnex" name, re-encoded
 * by CompressImage when large, and returned as "../annex/" plus the file name. Attachments are
 * recognised in the body by img tags carrying tag="attAnnex". UpdateAnnexDB uses that to keep
 * annex records in line with the body, comparing each file's write time with the stored one, and
 * starts an upload when anything changed. Other helpers rewrite attachment src values to the
 * relative folder, delete unrecorded files, and encrypt or decrypt a thing's files in place.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Drawing.Imaging;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Sys;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Drawing2D;

namespace Selvetix.dorviRo.WinPc.WinUI.Annex {
  /// <summary>
  /// 附件管理　
  /// </summary>
  public sealed class AnnexUtil {
    /// <summary>
    /// Same literal that GetFilesName and ReplaceAnnexPath look for in an img tag's tag attribute.
    /// </summary>
    public const string ATT_ANNEX_TAG = "attAnnex";

    /// <summary>
    /// Every saved-attachment method returns this prefix plus the file name, and ReplaceAnnexPath
    /// writes it into the src values.
    /// </summary>
    public const string ANNEX_RELATIVE_PATH = @"../annex/";
    public const int ANNEX_MAX_SIZE = 50 * 1024;
    /// <summary>
    /// Group 1 is the src value between quote characters, taken lazily up to the first closing
    /// quote. For example, &lt;img src="../annex/a.jpg" tag="attAnnex"&gt; gives "../annex/a.jpg",
    /// and the whole tag in group 0 is what gets tested for the tag attribute.
    /// </summary>
    const string ANNEX_REG = "<img\\b.*?src=['|\"]([\\s\\S]+?)['|\"][\\s\\S]+?>";

    /// <summary>
    /// 获取附件目录
    /// </summary>
    /// <returns></returns>
    public static string GetAnnexDirPath() {
      // 本机的路径分隔符: 压缩后的图片由 GDI+ 按此路径保存
      char sep = Path.DirectorySeparatorChar;
      return Selvetix.dorviRo.WinPc.Entity.Log.AppPath + sep + "annex" + sep;
    }

    #region image

    /// <summary>
    /// Internet的图片保存为附件
    /// </summary>
    /// <param name="path"></param>
    public static string CopyAndCompressInternetImageAnnex(string path) {
      if (!Directory.Exists(AnnexUtil.GetAnnexDirPath())) {
        Directory.CreateDirectory(AnnexUtil.GetAnnexDirPath());
      }
      string format;
      // Strips "=webp" from the query. For example, "a.png?fmt=webp" becomes "a.png?fmt=".
      if (path.Contains("?")) {
        string qu = path.Substring(path.IndexOf("?"));
        if (qu.Contains("=webp")) {
          qu = qu.Replace("=webp", "");
          path = path.Substring(0, path.IndexOf("?")) + qu;
        }
      }
      // The extension runs from the last dot to the end, so "a.png?fmt=" gives ".png?fmt=". That
      // is longer than 5 characters, so ".jpg" is used instead.
      format = path.Substring(path.LastIndexOf("."));
      if (format.Length > 5)
        format = ".jpg";
      // The name is "AttAnnex" followed by a yyyyMMdd_HHmmss timestamp and a random number from 0
      // to 999, then the extension.
      string dictPath = AnnexUtil.GetAnnexDirPath() + "AttAnnex"
      + DateTime.Now.ToString("yyyyMMdd'_'HHmmss")
      + new Random().Next(1000).ToString() + format;

      try {
        WebClient wc = new WebClient();
        FileInfo file;
        // GIF and ICO downloads are kept byte for byte, because CompressImage would re-encode them
        // as JPEG.
        if (format.ToLower().Contains("gif") || format.ToLower().Contains("ico")) {
          wc.DownloadFile(path, dictPath);
        }
        else {
          // Other formats are downloaded to a temporary file first, so CompressImage can write its
          // result straight into the annex folder.
          string tempPath = Tool.GetTempPath() + @"\" +
          new Random().Next(100000).ToString() + format;
          File.Delete(tempPath);
          wc.DownloadFile(path, tempPath);
          bool isToJpg;
          AnnexUtil.CompressImage(tempPath, dictPath, out isToJpg, 80);
          // CompressImage changes the extension to .jpg when it re-encodes, so the path has to
          // follow, or the existence check below would miss the file.
          if (isToJpg) {
            dictPath = dictPath.Substring(0, dictPath.LastIndexOf(".")) + ".jpg";
          }

        }
        file = new FileInfo(dictPath);
        if (!file.Exists)
          return "";
        // Touching the write time lets UpdateAnnexDB treat this as a new or newer file than the
        // stored one.
        file.LastWriteTime = DateTime.Now;
        return AnnexUtil.ANNEX_RELATIVE_PATH + file.Name;
      }
      catch (Exception) {
        // Any download, decode or save failure is reported as an empty string.
        return "";
      }
    }

    /// <summary>
    /// 压缩图片作为附件
    /// </summary>
    /// <param name="path"></param>
    public static string CopyAndCompressImageAnnex(string path) {
      if (!Directory.Exists(AnnexUtil.GetAnnexDirPath())) {
        Directory.CreateDirectory(AnnexUtil.GetAnnexDirPath());
      }
      FileInfo file = new FileInfo(path);
      if (!file.Exists)
        return "";
      // "-1" tells the caller this is an unsupported WebP file, which is a different case from a
      // missing file ("").
      if (file.Extension.ToLower() == ".webp")
        return "-1";
      try {
        string dictPath;
        FileInfo newFile;
        if (file.Extension.ToLower() == ".gif" || file.Extension.ToLower() == ".ico") {
          dictPath = AnnexUtil.GetAnnexDirPath() + "AttAnnex" + DateTime.Now.ToString("yyyyMMdd'_'HHmmss")
        + new Random().Next(1000).ToString() + file.Extension;

          newFile = file.CopyTo(dictPath, true);

        }
        else {
          // Loaded only to detect the real format. The name's extension follows the image content
          // rather than the file's extension.
          Image image = Image.FromFile(path);
          string format = "";
          // 其它格式的图片存为 jpg
          if (GetImageFormat(image, out format) == null)
            format = ".jpg";



          dictPath = AnnexUtil.GetAnnexDirPath() + "AttAnnex" + DateTime.Now.ToString("yyyyMMdd'_'HHmmss")
          + new Random().Next(1000).ToString() + format;

          bool isToJpg;
          // Files under 300 KB are copied unchanged. Larger ones are rescaled and saved as JPEG at
          // quality 80 or lower.
          AnnexUtil.CompressImage(path, dictPath, out isToJpg, 80);
          if (isToJpg) {
            dictPath = dictPath.Substring(0, dictPath.LastIndexOf(".")) + ".jpg";
          }

          newFile = new FileInfo(dictPath);
          if (!newFile.Exists)
            return "";
        }
        newFile.LastWriteTime = DateTime.Now;
        return AnnexUtil.ANNEX_RELATIVE_PATH + newFile.Name;
      }
      catch (Exception ) {
        return "";
      }

    }

    /// <summary>
    /// Maps the image's RawFormat to an extension and a format. For an unmatched format it returns
    /// null and an empty string.
    /// </summary>
    static System.Drawing.Imaging.ImageFormat GetImageFormat(System.Drawing.Image _img, out string format) {
      if (_img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg)) {
        format = ".jpg";
        return System.Drawing.Imaging.ImageFormat.Jpeg;
      }
      if (_img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Gif)) {
        format = ".gif";
        return System.Drawing.Imaging.ImageFormat.Gif;
      }
      if (_img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Png)) {
        format = ".png";
        return System.Drawing.Imaging.ImageFormat.Png;
      }
      if (_img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Bmp)) {
        format = ".bmp";
        return System.Drawing.Imaging.ImageFormat.Bmp;
      }
      if (_img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Icon)) {
        format = ".ico";
        return System.Drawing.Imaging.ImageFormat.Icon;
      }
      format = string.Empty;
      return null;

    }

    /// <summary>
    /// base64转图片，返回路径
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string Base64ToImgSave(string str) {
      // Cheap rejects: input under 20 characters, or a comma before index 5, cannot be a data URI
      // header plus data.
      if (str.Length < 20)
        return "";
      int ps = str.IndexOf(",");
      if (ps < 5)
        return "";
      // Everything before the first comma is the header, for example "data:image/png;base64". It
      // must mention both image and base64.
      string tag = str.Substring(0, ps).ToLower();
      if (!tag.Contains("image") || !tag.Contains("base64"))
        return "";
      if (!Directory.Exists(AnnexUtil.GetAnnexDirPath())) {
        Directory.CreateDirectory(AnnexUtil.GetAnnexDirPath());
      }


      string format = "";
      // The first keyword found wins, in this order. "image/x-icon" gives ico, and WebP data is
      // written as JPEG.
      if (tag.Contains("gif"))
        format = "gif";
      else if (tag.Contains("icon"))
        format = "ico";
      else if (tag.Contains("png"))
        format = "png";
      else if (tag.Contains("bitmap"))
        format = "bmp";
      else if (tag.Contains("jpeg"))
        format = "jpg";
      else if (tag.Contains("jpg"))
        format = "jpg";
      else if (tag.Contains("webp"))
        format = "jpg";
      else
        return "";

      string dictPath = AnnexUtil.GetAnnexDirPath() + "AttAnnex"
      + DateTime.Now.ToString("yyyyMMdd'_'HHmmss")
      + new Random().Next(1000).ToString() + "." + format;
      try {
        // The base64 payload starts just after the comma.
        MemoryStream ms = new MemoryStream(Convert.FromBase64String(str.Substring(ps + 1)));
        System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
        // ICO and GIF are written straight to the annex folder. Other formats go to a temporary
        // file and then through CompressImage.
        if (format == "ico")
          img.Save(dictPath, System.Drawing.Imaging.ImageFormat.Icon);
        else if (format == "gif")
          img.Save(dictPath, System.Drawing.Imaging.ImageFormat.Gif);
        else {
          string tempPath = Tool.GetTempPath() + @"\" +
          new Random().Next(100000).ToString() + "." + format;
          File.Delete(tempPath);
          if (format == "bmp")
            img.Save(tempPath, System.Drawing.Imaging.ImageFormat.Bmp);
          else if (format == "png")
            img.Save(tempPath, System.Drawing.Imaging.ImageFormat.Png);
          else
            img.Save(tempPath, System.Drawing.Imaging.ImageFormat.Jpeg);
          bool isToJpg;
          AnnexUtil.CompressImage(tempPath, dictPath, out isToJpg, 80);
          if (isToJpg) {
            dictPath = dictPath.Substring(0, dictPath.LastIndexOf(".")) + ".jpg";
          }
        }
      }
      catch (Exception ) {
        return "";
      }
      // Checked outside the try, so a save that failed quietly still gives "".
      FileInfo file = new FileInfo(dictPath);
      if (!file.Exists)
        return "";
      file.LastWriteTime = DateTime.Now;
      return AnnexUtil.ANNEX_RELATIVE_PATH + file.Name;
    }

    /// <summary>
    /// base64转图片，返回路径
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public string Base64ToTempImg(string str) {
      // Same parsing as Base64ToImgSave, but it writes uncompressed to the temp folder and returns
      // the full temporary path rather than an annex-relative one.
      if (str.Length < 20)
        return "";
      int ps = str.IndexOf(",");
      if (ps < 5)
        return "";
      string tag = str.Substring(0, ps).ToLower();
      if (!tag.Contains("image") || !tag.Contains("base64"))
        return "";


      string format = "";
      if (tag.Contains("gif"))
        format = "gif";
      else if (tag.Contains("icon"))
        format = "ico";
      else if (tag.Contains("png"))
        format = "png";
      else if (tag.Contains("bitmap"))
        format = "bmp";
      else if (tag.Contains("jpeg"))
        format = "jpg";
      else if (tag.Contains("jpg"))
        format = "jpg";
      else if (tag.Contains("webp"))
        format = "jpg";
      else
        return "";

      string dictPath = Tool.GetTempPath() + @"\" + DateTime.Now.ToString("yyyyMMdd'_'HHmmss")
      + new Random().Next(1000).ToString() + "." + format;
      // Clears any earlier file with the same name before saving.
      File.Delete(dictPath);
      try {
        MemoryStream ms = new MemoryStream(Convert.FromBase64String(str.Substring(ps + 1)));
        System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
        if (format == "ico")
          img.Save(dictPath, System.Drawing.Imaging.ImageFormat.Icon);
        else if (format == "gif")
          img.Save(dictPath, System.Drawing.Imaging.ImageFormat.Gif);
        else if (format == "bmp")
          img.Save(dictPath, System.Drawing.Imaging.ImageFormat.Bmp);
        else if (format == "png")
          img.Save(dictPath, System.Drawing.Imaging.ImageFormat.Png);
        else
          img.Save(dictPath, System.Drawing.Imaging.ImageFormat.Jpeg);

      }
      catch (Exception ) {
        return "";
      }
      return dictPath;
    }

    /// <summary>
    /// 压缩图片
    /// </summary>
    /// <param name="originalFileFullName">原文件全名</param>
    /// <param name="afterConversionFileFullName">转换后的文件全名</param>
    /// <param name="flag">压缩质量，数值越小，压缩比越高</param>
    /// <param name="size">压缩后图片小于多少KB，不是精确值</param>
    /// <param name="isFirst">是否第一级</param>
    /// <returns></returns>
    public static bool CompressImage(string originalFileFullName,
        string afterConversionFileFullName, out bool isToJpg,
        int flag = 90, int size = 300, Boolean isFirst = true) {
      // The small-file shortcut below leaves this false, so the caller keeps its own extension.
      isToJpg = false;
      FileInfo fi = new FileInfo(originalFileFullName);
      // With the defaults, a source under 300 × 1024 = 307200 bytes is just copied. Recursive
      // calls pass isFirst false, so they always re-encode.
      if (isFirst && fi.Length < size * 1024) {
        fi.CopyTo(afterConversionFileFullName, true);
        return true;
      }
      System.Drawing.Image iamgeToConversion = System.Drawing.Image.FromFile(originalFileFullName);  // 原图
      var rawFormat = iamgeToConversion.RawFormat;
      bool bRet = false;

      // The target canvas is three quarters of the original in each dimension, using integer
      // division.
      int maxHeight = iamgeToConversion.Height * 3 / 4;
      int maxWidth = iamgeToConversion.Width * 3 / 4;
      int newWidth = 0, newHeight = 0;
      Size tmpTamSize = new Size(iamgeToConversion.Width, iamgeToConversion.Height);


      // For 1000×800, maxWidth is 750 and maxHeight is 600. The inner test (600 > 750) fails, so
      // newHeight is 600 and newWidth is 1000×600/800 = 750, which fills the canvas at offset 0,0.
      if (tmpTamSize.Width > maxHeight || tmpTamSize.Width > maxWidth) {
        if (tmpTamSize.Width * maxHeight > tmpTamSize.Width * maxWidth) {
          newWidth = maxWidth;
          newHeight = (maxWidth * tmpTamSize.Height) / tmpTamSize.Width;
        }
        else {
          newHeight = maxHeight;
          newWidth = (tmpTamSize.Width * maxHeight) / tmpTamSize.Height;
        }
      }
      else {
        newWidth = tmpTamSize.Width;
        newHeight = tmpTamSize.Height;
      }

      Bitmap ales = new Bitmap(maxWidth, maxHeight);
      Graphics g = Graphics.FromImage(ales);
      // Transparent areas of the source end up showing this background colour.
      g.Clear(Color.WhiteSmoke);
      g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
      g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
      g.InterpolationMode = InterpolationMode.HighQualityBicubic;
      g.DrawImage(iamgeToConversion, new Rectangle((maxWidth - newWidth) / 2,
      (maxHeight - newHeight) / 2, newWidth, newHeight), 0, 0,
      iamgeToConversion.Width, iamgeToConversion.Height, GraphicsUnit.Pixel);
      g.Dispose();

      //以下设置压缩比要用到的集合及其参数
      EncoderParameters ep = new EncoderParameters();
      // The JPEG quality runs from 1 to 100. Callers here pass 80.
      long[] qy = new long[1];
      qy[0] = (long)flag;//设置压缩的比例1-100
      EncoderParameter eParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, qy);
      ep.Param[0] = eParam;

      try {

        System.Drawing.Imaging.ImageCodecInfo[] arrayEncoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
        System.Drawing.Imaging.ImageCodecInfo jpegEncoder = null;
        for (int z = 0; z < arrayEncoders.Length; z++) {
          // The JPEG codec is found by its description text. If no codec matches, the image is
          // saved in its original format with no quality setting.
          if (arrayEncoders[z].FormatDescription.Equals("JPEG")) {
            jpegEncoder = arrayEncoders[z];
            break;
          }
        }
        if (jpegEncoder != null) {
          isToJpg = true;
          // This change is local to the method. isToJpg is how callers learn the file now ends in
          // .jpg.
          afterConversionFileFullName = afterConversionFileFullName.Substring(0, afterConversionFileFullName.LastIndexOf("."))
          + ".jpg";
          ales.Save(afterConversionFileFullName, jpegEncoder, ep);
          FileInfo fiSave = new FileInfo(afterConversionFileFullName);
          // Each retry reloads the original, draws it again at three quarters size and saves to
          // the same .jpg path with quality 10 lower, for example 80, then 70, then 60. It repeats
          // until the file is at or under size × 1024 bytes.
          if (fiSave.Length > 1024 * size) {
            flag -= 10;
            CompressImage(originalFileFullName, afterConversionFileFullName, out isToJpg, flag, size, false);
          }
        }
        else {
          ales.Save(afterConversionFileFullName, rawFormat);
        }
        bRet = true;
      }
      catch (Exception ) {
        bRet = false;
      }
      finally {
        // Releases the lock on the source file and the canvas, on success or failure.
        iamgeToConversion.Dispose();
        ales.Dispose();
      }
      return bRet;
    }



    #endregion
    /// <summary>
    /// 更新数据库中事项的附件记录
    /// </summary>
    /// <param name="thing"></param>
    public static void UpdateAnnexDB(Thing thing, bool isEdit) {
      // The body decides which attachments the thing should have. Names are bare file names inside
      // the annex folder.
      IList<string> fileNames = AnnexUtil.GetFilesName(thing.Body);
      string annexDir = AnnexUtil.GetAnnexDirPath();

      AnnexSys annexSys = new AnnexSys();
      if (isEdit) {
        //删除
        foreach (Selvetix.dorviRo.WinPc.Entity.Annex aa in AnnexSys.GetByThing(thing.ThingId, thing.RecurId)) {
          // A record whose file is no longer referenced is dropped. The file itself is deleted
          // only when no other record still uses that name, because several things can share one
          // file.
          if (!fileNames.Contains(aa.FileName)) {
            annexSys.Del(aa.FileId);
            //没有其它记录引用，则删除文件
            if (annexSys.GetByName(aa.FileName) == null) {
              File.Delete(annexDir + aa.FileName);
            }
          }
        }
      }
      // This check comes after the deletion pass, so emptying a body still removes all of its
      // records.
      if (fileNames.Count < 1)
        return;

      bool isSendMsg = false;
      foreach (string name in fileNames) {

        // Names referenced in the body whose file is absent are skipped without a record.
        FileInfo file = new FileInfo(annexDir + name);
        if (file.Exists) {
          Selvetix.dorviRo.WinPc.Entity.Annex aThings = annexSys.GetByThingIdName(thing.ThingId, thing.RecurId, name);
          // A new reference is stored with IsUpload false, so that it is picked up for upload.
          if (aThings == null) {
            Selvetix.dorviRo.WinPc.Entity.Annex annexTh = new Selvetix.dorviRo.WinPc.Entity.Annex();
            annexTh.ThingId = thing.ThingId;
            annexTh.ThingRId = thing.RecurId;
            annexTh.FileName = name;
            annexTh.IsUpload = false;
            annexTh.FileLastModify = file.LastWriteTimeUtc;
            annexSys.AddAnnex(annexTh);
            isSendMsg = true;
          }
          else if (file.LastWriteTimeUtc.CompareTo(DateTimeSys.ToUtcTime(aThings.FileLastModify)) > 0) {
            annexSys.Update(aThings.FileId, file.LastWriteTimeUtc, false);
            isSendMsg = true;
          }
        }
      }

      // Upload runs once, after every record has changed, and only if something did change.
      if (isSendMsg) {
        //上传有更新的附件
        AnnexSync.GetInstance().UploadFiles();
      }

    }

    /// <summary>
    /// 从html内容获取所有的附件文件
    /// </summary>
    /// <param name="htmlDoc">html内容</param>
    /// <returns>不带路径的文件名字</returns>
    public static IList<string> GetFilesName(string htmlDoc) {
      IList<string> fileNames = new List<string>();
      // Null or very short bodies (fewer than 10 characters) have no attachments.
      if (htmlDoc == null || htmlDoc.Length < 10)
        return fileNames;
      foreach (Match m in Regex.Matches(htmlDoc, ANNEX_REG, RegexOptions.IgnoreCase)) {
        // Only img tags marked tag="attAnnex" count. Other images are ignored.
        if (Regex.IsMatch(m.Groups[0].Value, @"tag=['|\""]attAnnex['|\""]", RegexOptions.IgnoreCase) &&
        m.Groups.Count >= 2) {
          string name;
          // Duplicates are removed, so an image shown twice gives one name. For example,
          // "../annex/a.jpg?v=2" gives "a.jpg".
          name = GetFileNameForPath(m.Groups[1].Value);
          if (!fileNames.Contains(name))
            fileNames.Add(name);
        }
      }
      return fileNames;
    }
    /// <summary>
    /// 把内容中附件的路径替换为相对路径
    /// </summary>
    /// <param name="t"></param>
    /// <param name="form"></param>
    /// <returns></returns>
    public static string ReplaceAnnexPath(Thing t, System.Windows.Forms.Form form) {
      if (t == null)
        return "";
      // A body already marked as converted is returned as it is.
      if (t.IsSetAnnexPath)
        return t.Body;


      string doc = t.Body;
      if (doc == null || doc.Length < 10) {
        ThingSys sys = new ThingSys();
        // Short or null bodies have nothing to rewrite but are still stored through
        // SetAnnexPathAndBody.
        sys.SetAnnexPathAndBody(t.ThingId, t.RecurId, doc);
        return doc;
      }
      if (form != null) {
        Tool.DisMsgAtMain("转换内容中附件路径...");
        // Lets the main window paint the status message before the regex pass.
        Application.DoEvents();
      }
      string path = AnnexUtil.ANNEX_RELATIVE_PATH;
      StringBuilder sb = new StringBuilder();
      // postlength is the end of the last replaced src value. The text between replacements,
      // including untagged img tags, is copied unchanged.
      int postlength = 0;
      foreach (Match m in Regex.Matches(doc, ANNEX_REG, RegexOptions.IgnoreCase)) {
        if (Regex.IsMatch(m.Groups[0].Value, @"tag=['|\""]attAnnex['|\""]", RegexOptions.IgnoreCase) &&
        m.Groups.Count >= 2) {
          sb.Append(doc.Substring(postlength, m.Groups[1].Index - postlength));
          sb.Append(path);
          sb.Append(GetFileNameForPath(m.Groups[1].Value));
          // For example, src="C:\x\AttAnnex1.jpg" becomes src="../annex/AttAnnex1.jpg", and
          // copying resumes just after the old value.
          postlength = m.Groups[1].Index + m.Groups[1].Length;
        }
      }
      // Copies whatever follows the last match, or the whole body when nothing matched.
      sb.Append(doc.Substring(postlength));
      string newBody = sb.ToString();
      // The rewritten body is both set on the object and stored, so later calls see the relative
      // paths.
      t.Body = newBody;
      ThingSys thSys = new ThingSys();
      thSys.SetAnnexPathAndBody(t.ThingId, t.RecurId, newBody);
      return newBody;

    }

    /// <summary>
    /// Takes the part after the last '/', or after the last '\' when there is no '/', and then cuts
    /// off any query. For example, "../annex/a.jpg?t=1" gives "a.jpg", and a bare name comes back
    /// unchanged.
    /// </summary>
    public static string GetFileNameForPath(string path) {
      int ip = path.LastIndexOf('/');
      if (ip < 0) {
        ip = path.LastIndexOf('\\');
      }
      if (ip != -1) {
        path = path.Substring(ip + 1);
      }
      int mind = path.LastIndexOf('?');
      if (mind != -1)
        path = path.Substring(0, mind);
      return path;
    }

    /// <summary>
    /// 如果没有存在系统中，则删除
    /// </summary>
    public void clear() {
      DirectoryInfo DirInfo = new DirectoryInfo(AnnexUtil.GetAnnexDirPath());
      if (!DirInfo.Exists)
        return;
      FileInfo[] files = DirInfo.GetFiles();
      // Any file at the top level of the annex folder whose name has no annex record is deleted.
      IList<string> annexFiles = new AnnexSys().GetAllName();
      foreach (FileInfo file in files) {
        if (!annexFiles.Contains(file.Name)) {
          file.Delete();
        }
      }

    }

    public static void DecryptAnnex(Thing thing) {
      // Works from the thing's stored annex records, not its body. Records whose file is missing
      // are skipped.
      IList<Selvetix.dorviRo.WinPc.Entity.Annex> annex = Selvetix.dorviRo.WinPc.Sys.AnnexSys.GetByThing(thing.ThingId, thing.RecurId);
      if (annex.Count < 1)
        return;
      string annexDir = GetAnnexDirPath();

      foreach (Selvetix.dorviRo.WinPc.Entity.Annex a in annex) {
        if (File.Exists(annexDir + a.FileName)) {
          // Errors are swallowed for each file, so one bad file does not stop the rest.
          try {
            Selvetix.dorviRo.WinPc.Sys.PubSecurity.SimpleDecryptFile(annexDir + a.FileName, annexDir);
          }
          catch (Exception) {
          }
        }
      }
    }


    /// <summary>
    /// Mirrors DecryptAnnex, passing each existing attachment file and the annex folder to
    /// SimpleEncryptFile.
    /// </summary>
    public static void EncryptAnnex(Thing thing) {
      IList<Selvetix.dorviRo.WinPc.Entity.Annex> annex = Selvetix.dorviRo.WinPc.Sys.AnnexSys.GetByThing(thing.ThingId, thing.RecurId);
      if (annex.Count < 1)
        return;
      string annexDir = GetAnnexDirPath();
      foreach (Selvetix.dorviRo.WinPc.Entity.Annex a in annex) {
        if (File.Exists(annexDir + a.FileName)) {
          try {
            Selvetix.dorviRo.WinPc.Sys.PubSecurity.SimpleEncryptFile(annexDir + a.FileName, annexDir);
          }
          catch (Exception) {
          }
        }
      }
    }



  }
}
