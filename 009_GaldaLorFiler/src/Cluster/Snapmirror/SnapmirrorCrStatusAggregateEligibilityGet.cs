/*
 * Request object for snapmirror-cr-status-aggregate-eligibility-get. It names an aggregate and may
 * pass a SnapmirrorCrStatusAggregateEligibilityInfo template as desired attributes.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	[XmlRoot("snapmirror-cr-status-aggregate-eligibility-get")]
	public partial class SnapmirrorCrStatusAggregateEligibilityGet : NaApi<SnapmirrorCrStatusAggregateEligibilityGetResult>
	{
		private string AggregateField;
		/// <summary>
		/// Written as a nested desired-attributes element only when non-null; the reply returns the
		/// same type under attributes.
		/// </summary>
		private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorCrStatusAggregateEligibilityInfo DesiredAttributesField;
		/// <summary>
		/// The Aggregate element.
		/// </summary>
		[XmlElement("aggregate")]
		public string Aggregate
		{
			get { return this.AggregateField; }
			set { this.AggregateField = value; }
		}
		/// <summary>
		/// The DesiredAttributes element.
		/// </summary>
		[XmlElement("desired-attributes")]
		public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorCrStatusAggregateEligibilityInfo DesiredAttributes
		{
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}
	}
}
