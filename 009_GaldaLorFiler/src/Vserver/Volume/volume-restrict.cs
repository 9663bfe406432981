using System;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Volume
{
	///
	/// <summary>
	/// The volume-restrict API restricts a volume. Access
	/// from clients to restricted volumes is denied.
	/// </summary>
	///
	/// <param name='name'>
	/// Identifies the volume to be restricted.
	/// </param>
	///
	[XmlRoot("volume-restrict")]
	public partial class VolumeRestrict : NaApi<VolumeRestrictResult>
	{
		private String NameField;
		/// <summary>
		/// Name of the volume to restrict. Client access to a restricted volume is denied.
		/// </summary>
		[XmlElement("name")]
		public String Name
		{
			get { return NameField; }
			set { NameField = value; }
		}
	}
	
	/// <summary>
	/// Shares the results root name, and adds no members.
	/// </summary>
	[XmlRoot("results")]
	public class VolumeRestrictResult : ApiResult
	{
	}
}
