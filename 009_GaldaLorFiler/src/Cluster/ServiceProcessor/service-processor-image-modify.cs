/*
 * Describes one XML request that changes a node's service processor image setting, paired through
 * its generic base with an empty reply rooted at "results". The node string is omitted from the
 * XML while null; the nullable is-autoupdate-enabled flag is sent only after its setter has run.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
	/// <summary>
	/// DISAS/service-processor-image-modify: 
	/// <para>
	/// Update the Service process image settings.
	/// </para>
	/// </summary>
	[XmlRoot("service-processor-image-modify")]
	public partial class ServiceProcessorImageModify : NaApi<ServiceProcessorImageModifyResult>
	{
		private Nullable<bool> IsAutoupdateEnabledField;
		/// <summary>
		/// Raised by the IsAutoupdateEnabled setter and never cleared by it; the serializer reads
		/// it to decide whether that element is written.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAutoupdateEnabledSpecified;
		private String NodeField;
		[XmlElement("is-autoupdate-enabled")]
		public Nullable<bool> IsAutoupdateEnabled
		{
			get { return this.IsAutoupdateEnabledField; }
			set { this.IsAutoupdateEnabledField = value; this.IsAutoupdateEnabledSpecified = true; }
		}
		[XmlElement("node")]
		public String Node
		{
			get { return this.NodeField; }
			set { this.NodeField = value; }
		}

	} // ServiceProcessorImageModify

	/// <summary>
	/// cDotTypedefs/service-processor-image-modify-NaElement: 
	/// </summary>
	[XmlRoot("results")]
	public class ServiceProcessorImageModifyResult : ApiResult
	{
	} // ServiceProcessorImageModifyResult
} // GaldaLor.Filer.Cluster.ServiceProcessor
