using GaldaLor.Filer.Vserver.File;

namespace GaldaLor.Filer.Vserver.File {
	/// <summary>
	/// Construct an instance of this class to use as the results of FileTruncateFile.
	/// </summary>
	[global::System.Xml.Serialization.XmlRoot("results")]
	public class FileTruncateFileResult : GaldaLor.ApiResult {
	}
}
