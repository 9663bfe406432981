using System.Xml.Serialization;


namespace GaldaLor.Filer.Vserver.Vscan
{
/// <summary>
/// Results of a <see cref="VscanScannerPoolModify"/> API call.
/// </summary>
[XmlRoot("results")]
public class VscanScannerPoolModifyResult : GaldaLor.ApiResult
{

}

}
