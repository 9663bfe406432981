/*
 * Reply shape whose destinations wrapper holds snapvault-destination-info items. The array is null
 * if the wrapper is missing and empty if it has no items.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class SnapvaultPrimaryDestinationsListInfoResult : ApiResult
	{
		private GaldaLor.Filer.Snapvault.SnapvaultDestinationInfo[] DestinationsField;
		
		[global::System.Xml.Serialization.XmlArrayAttribute("destinations")]
		[global::System.Xml.Serialization.XmlArrayItemAttribute("snapvault-destination-info")]
		public GaldaLor.Filer.Snapvault.SnapvaultDestinationInfo[] Destinations
		{
			get { return this.DestinationsField; }
			set { this.DestinationsField = value; }
		}
	}
}
