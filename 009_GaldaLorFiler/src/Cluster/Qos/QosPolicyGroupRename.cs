/*
 * Request body for qos-policy-group-rename, answered by QosPolicyGroupRenameResult. Its two
 * strings are policy-group-name and new-name, and either one is left out of the XML while null.
 */
namespace GaldaLor.Filer.Cluster.Qos
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("qos-policy-group-rename")]
	public partial class QosPolicyGroupRename : NaApi<GaldaLor.Filer.Cluster.Qos.QosPolicyGroupRenameResult>
	{
		private string NewNameField;
		private string PolicyGroupNameField;
		[XmlElement("new-name")]
		public string NewName
		{
			get
			{
				return this.NewNameField;
			}
			set
			{
				this.NewNameField = value;
			}
		}
		
		[XmlElement("policy-group-name")]
		public string PolicyGroupName
		{
			get
			{
				return this.PolicyGroupNameField;
			}
			set
			{
				this.PolicyGroupNameField = value;
			}
		}
	}
}
