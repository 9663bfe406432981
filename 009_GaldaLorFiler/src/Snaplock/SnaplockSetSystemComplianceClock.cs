using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snaplock
{
	[global::System.Xml.Serialization.XmlRootAttribute("snaplock-set-system-compliance-clock")]
	public partial class SnaplockSetSystemComplianceClock : NaApi <GaldaLor.Filer.Snaplock.SnaplockSetSystemComplianceClockResult >
	{
	}
}
