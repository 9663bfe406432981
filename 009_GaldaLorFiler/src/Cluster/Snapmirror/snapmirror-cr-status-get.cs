/*
 * Requests a status record from a reply rooted at "results" that holds a single attributes record.
 * desired-attributes is the only input, so nothing set here filters or pages the result.
 */
using System.Xml.Serialization;
using System.Xml;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	[XmlRoot("snapmirror-cr-status-get")]
	public partial class SnapmirrorCrStatusGet : NaApi<SnapmirrorCrStatusGetResult>
	{
		private SnapmirrorCrStatusInfo DesiredAttributesField;
		[XmlElement("desired-attributes")]
		public SnapmirrorCrStatusInfo DesiredAttributes
		{
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}

	} // SnapmirrorCrStatusGet

	/// <summary>
	/// cDotTypedefs/snapmirror-cr-status-get-NaElement: 
	/// </summary>
	[XmlRoot("results")]
	public partial class SnapmirrorCrStatusGetResult : ApiResult
	{
		/// <summary>
		/// Stays null when the reply lacks an attributes element.
		/// </summary>
		private SnapmirrorCrStatusInfo AttributesField;
		[XmlElement("attributes")]
		public SnapmirrorCrStatusInfo Attributes
		{
			get { return this.AttributesField; }
			set { this.AttributesField = value; }
		}

	} // SnapmirrorCrStatusGetResult
} // GaldaLor.Filer.Cluster.Snapmirror
