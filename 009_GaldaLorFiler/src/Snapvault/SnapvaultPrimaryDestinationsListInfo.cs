/*
 * Request written as a snapvault-primary-destinations-list-info element whose only content is a
 * source-path string, paired with SnapvaultPrimaryDestinationsListInfoResult via NaApi. A null
 * path leaves the element out.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{
	[global::System.Xml.Serialization.XmlRootAttribute("snapvault-primary-destinations-list-info")]
	public partial class SnapvaultPrimaryDestinationsListInfo : NaApi <GaldaLor.Filer.Snapvault.SnapvaultPrimaryDestinationsListInfoResult >
	{
		private string SourcePathField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("source-path")]
		public string SourcePath
		{
			get { return this.SourcePathField; }
			set { this.SourcePathField = value; }
		}
	}
}
