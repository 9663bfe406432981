using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Useradmin
{
	/// <summary>
	/// Capability info (e.g. api-system-reboot etc).
	/// </summary> 
	[XmlRoot("useradmin-capability-info")]
	public partial class UseradminCapabilityInfo : NaSerializable
	{
		private string NameField;
	
		/// <summary>
		///   Capability name Type: String <br />
		///  
		/// </summary>		
		[XmlElement("name")]
		public string Name
		{
			get
			{
				return NameField;
			}
			set
			{
				// A capability name such as api-system-reboot, kept as plain text.
				NameField = value;
			}
		}
	}
}
