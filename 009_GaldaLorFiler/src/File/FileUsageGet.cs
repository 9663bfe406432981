/*
 * Describes the file-usage-get request: a file path and an optional byte range, where setting
 * Length or StartOffset also raises its matching Specified flag.
 */
using System.Xml.Serialization;


namespace GaldaLor.Filer.File
{
/// <summary>
/// Returns usage data about a range of bytes in a file.
/// </summary>
[XmlRoot("file-usage-get")]
public class FileUsageGet : GaldaLor.NaApi<FileUsageGetResult>
{

	[XmlElement("length")]
	public decimal? Length
	{
		get { return length; }
		// Any assignment, including null, sets LengthSpecified, which XmlSerializer checks before
		// writing the length element.
		set { length = value; LengthSpecified = true; }
	}
	private decimal? length;
	[XmlIgnore]
	public bool LengthSpecified;
	[XmlElement("path")]
	public string Path { get; set; }
	[XmlElement("start-offset")]
	public decimal? StartOffset
	{
		get { return startOffset; }
		set { startOffset = value; StartOffsetSpecified = true; }
	}
	private decimal? startOffset;
	[XmlIgnore]
	public bool StartOffsetSpecified;
}

}
