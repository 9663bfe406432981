using System.Linq;
using System.Xml.Serialization;


namespace GaldaLor.Filer.File
{
/// <summary>
/// Results of a <see cref="FileReadFile"/> API call.
/// </summary>
[XmlRoot("results")]
public class FileReadFileResult : GaldaLor.ApiResult
{


	/// <summary>
	/// Binary data read from the file.
	/// </summary>
	[XmlElement("data")]
	public string Data { get; set; }


	/// <summary>
	/// Length of the data returned.
	/// </summary>
	[XmlElement("length")]
	public int? Length { get; set; }
}

}
