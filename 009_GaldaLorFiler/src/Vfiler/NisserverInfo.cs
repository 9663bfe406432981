using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vfiler
{ 
	/// <summary> Contains the information about nis-server for a vFiler unit. </summary>	
	[XmlRoot("nisserver-info")]
	public partial class NisserverInfo : NaSerializable
	{
		private string IpaddressField;
	
		/// <summary>
		///   ipaddress of the IPv4 or IPv6 nis servers. Type: IpAddress <br />
		///  
		/// </summary>		
		[XmlElement("ipaddress")]
		public string Ipaddress
		{
			get
			{
				return IpaddressField;
			}
			set
			{
				// Holds an IPv4 or IPv6 address as text; it is not parsed here.
				IpaddressField = value;
			}
		}	
	}
}
