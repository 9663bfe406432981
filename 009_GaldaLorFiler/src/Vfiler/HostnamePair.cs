using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vfiler
{
	[XmlRoot("hostname-pair")]
	public partial class HostnamePair : NaSerializable
	{
		private string AlternateDestinationField;
		private string AlternateSourceField;
	
		/// <summary>
		///   Changed to a new name if there is a conflict. Type: HostName <br />
		///  
		/// </summary>
		[XmlElement("alternate-destination")]
		public string AlternateDestination
		{
			get
			{
				return AlternateDestinationField;
			}
			set
			{
				// The replacement name used because AlternateSource conflicted.
				AlternateDestinationField = value;
			}
		}		
		/// <summary>
		///   Original name that caused a conflict. Type: HostName <br />
		///  
		/// </summary>
		[XmlElement("alternate-source")]
		public string AlternateSource
		{
			get
			{
				return AlternateSourceField;
			}
			set
			{
				// The name that conflicted; AlternateDestination holds its replacement.
				AlternateSourceField = value;
			}
		}
	}
}
