/*
 * Reply shape for the neighbor lookup, read from a results element whose attributes child becomes
 * one NdpNeighborInfo.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Net;

namespace GaldaLor.Filer.Vserver.Net
{
	/// <remarks/>
	[XmlRoot("results")]
	public partial class NetNdpNeighborGetResult : ApiResult
	{
		/// <summary>
		/// Stays null when the reply has no attributes element.
		/// </summary>
		private NdpNeighborInfo AttributesField;

		/// <remarks/>
		[XmlElement("attributes")]
		public NdpNeighborInfo Attributes
		{
			get
			{
				return this.AttributesField;
			}
			set
			{
			    this.AttributesField = value;
			}
		}
	}
}
