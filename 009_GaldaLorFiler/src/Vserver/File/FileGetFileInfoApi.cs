/*
 * Request and result pair for file-get-file-info: the request sends one path string, and the
 * result exposes the returned file-info element as a FileInfo from this library, not System.IO,
 * which is not imported; it is null if the element is absent.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Vserver.File
{
	[XmlRoot("file-get-file-info")]
	public partial class FileGetFileInfo : NaApi<FileGetFileInfoResult>
	{
		private string PathField;
		[XmlElement("path")]
		public string Path 
		{
			get { return PathField; }
			set { PathField = value; }
		}
	}
	
	[XmlRoot("results")]
	public partial class FileGetFileInfoResult : ApiResult
	{
		private FileInfo FileInfoField;
		[XmlElement("file-info")]
		public FileInfo FileInfo 
		{
			get { return FileInfoField; }
			set { FileInfoField = value; }
		}
	}
}
