using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Snapshot;

namespace GaldaLor.Filer.Vserver.Snapshot
{
	/// <remarks/>
	[XmlRoot("results")]
	public partial class SnapshotDeleteResult : ApiResult
	{
	}
}
