using System.Xml.Serialization;


namespace GaldaLor.Filer.Aggr
{
/// <summary>
/// Mark aggregate for splitting without rebooting the cluster.
/// </summary>
[XmlRoot("aggr-split")]
public class AggrSplit : GaldaLor.NaApi<AggrSplitResult>
{

	/// <summary>
	/// Name of the aggregate to split.
	/// </summary>
	[XmlElement("aggregate")]
	public string Aggregate { get; set; }

	/// <summary>
	/// New name for this aggregate after the split.
	/// </summary>
	[XmlElement("new-aggr-name")]
	public string NewAggrName { get; set; }
}

}
