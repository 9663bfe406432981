using System.Linq;
using System.Xml.Serialization;


namespace GaldaLor.Filer.File
{
/// <summary>
/// Reads length bytes from path at file offset and returns the base64Binary contents.
/// </summary>
[XmlRoot("file-read-file")]
public class FileReadFile : GaldaLor.NaApi<FileReadFileResult>
{

	/// <summary>
	/// Maximum number of bytes to read.  If length goes beyond the end of file, the call returns up to the end of the file.
	/// </summary>
	[XmlElement("length")]
	public int? Length { get; set; }

	/// <summary>
	/// Placement into file where the read should begin at.
	/// </summary>
	[XmlElement("offset")]
	public decimal? Offset { get; set; }

	/// <summary>
	/// The name of the file to read and return.
	/// </summary>
	[XmlElement("path")]
	public string Path { get; set; }
}

}
