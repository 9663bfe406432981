/*
 * Request nfs-exportfs-modify-rule-2 sending a single exports-rule-info-2 under rule, not an array
 * as in the append call. It also carries a nullable persistent value with no Specified flag, and
 * its result declares nothing.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Nfs
{
	[XmlRoot("nfs-exportfs-modify-rule-2")]
	public partial class NfsExportfsModifyRule2 : NaApi<NfsExportfsModifyRule2Result>
	{
		private bool? PersistentField;
		private ExportsRuleInfo2 RuleField;
		[XmlElement("persistent")]
		public bool? Persistent
		{
			get { return PersistentField; }
			set { PersistentField = value; }
		}

		[XmlElement("rule")]
		public ExportsRuleInfo2 Rule
		{
			get { return RuleField; }
			set { RuleField = value; }
		}
	}

	[XmlRoot("results")]
	public class NfsExportfsModifyRule2Result : ApiResult
	{
	}
}
