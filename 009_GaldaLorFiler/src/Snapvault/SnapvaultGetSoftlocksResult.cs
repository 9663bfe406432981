/*
 * Reply shape holding one snapvault-softlocks element, read into a single SnapvaultSoftlockInfo
 * object rather than an array; it is null when the element is absent.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class SnapvaultGetSoftlocksResult : ApiResult
	{
		private GaldaLor.Filer.Snapvault.SnapvaultSoftlockInfo SnapvaultSoftlocksField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("snapvault-softlocks")]
		public GaldaLor.Filer.Snapvault.SnapvaultSoftlockInfo SnapvaultSoftlocks
		{
			get { return this.SnapvaultSoftlocksField; }
			set { this.SnapvaultSoftlocksField = value; }
		}
	}
}
