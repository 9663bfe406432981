using System.Xml.Serialization;


namespace GaldaLor.Filer.File
{
/// <summary>
/// Results of a <see cref="FileUsageGet"/> API call.
/// </summary>
[XmlRoot("results")]
public class FileUsageGetResult : GaldaLor.ApiResult
{

	/// <summary>
	/// Both counts stay null when the reply leaves the element out.
	/// </summary>
	[XmlElement("total-bytes")]
	public decimal? TotalBytes { get; set; }
	[XmlElement("unique-bytes")]
	public decimal? UniqueBytes { get; set; }
}

}
