using System.Xml.Serialization;


namespace GaldaLor.Filer.Aggr
{
/// <summary>
/// Results of a <see cref="AggrSplit"/> API call.
/// </summary>
[XmlRoot("results")]
public class AggrSplitResult : GaldaLor.ApiResult
{

}

}
