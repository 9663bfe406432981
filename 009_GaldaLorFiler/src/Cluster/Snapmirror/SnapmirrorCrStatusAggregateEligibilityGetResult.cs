/*
 * Receives the reply to snapmirror-cr-status-aggregate-eligibility-get as one
 * SnapmirrorCrStatusAggregateEligibilityInfo, which stays null when the attributes element is
 * missing.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	[XmlRoot("results")]
	public partial class SnapmirrorCrStatusAggregateEligibilityGetResult : GaldaLor.ApiResult
	{
		private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorCrStatusAggregateEligibilityInfo AttributesField;
		/// <summary>
		/// The Attributes element.
		/// </summary>
		[XmlElement("attributes")]
		public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorCrStatusAggregateEligibilityInfo Attributes
		{
			get { return this.AttributesField; }
			set { this.AttributesField = value; }
		}
	}
}
