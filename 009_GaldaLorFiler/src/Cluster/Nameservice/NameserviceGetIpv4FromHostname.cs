/*
 * Request body for nameservice-get-ipv4-from-hostname, whose reply is read into
 * NameserviceGetIpv4FromHostnameResult. The three string elements are left out while null, and
 * show-source is controlled by its Specified flag.
 */
namespace GaldaLor.Filer.Cluster.Nameservice
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("nameservice-get-ipv4-from-hostname")]
	public partial class NameserviceGetIpv4FromHostname : NaApi<GaldaLor.Filer.Cluster.Nameservice.NameserviceGetIpv4FromHostnameResult>
	{
		private string HostnameField;
		private string NodeField;
		private bool? ShowSourceField;
		/// <summary>
		/// This field is never written to the XML. While it is false, XmlSerializer skips
		/// show-source, and the ShowSource setter sets it.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShowSourceSpecified;
		private string VserverField;
		[XmlElement("hostname")]
		public string Hostname
		{
			get
			{
				return this.HostnameField;
			}
			set
			{
				this.HostnameField = value;
			}
		}

		[XmlElement("node")]
		public string Node
		{
			get
			{
				return this.NodeField;
			}
			set
			{
				this.NodeField = value;
			}
		}
		
		[XmlElement("show-source")]
		public bool? ShowSource
		{
			get
			{
				return this.ShowSourceField;
			}
			set
			{
				this.ShowSourceField = value;
				// The flag is set on any assignment, including null.
				this.ShowSourceSpecified = true;
			}
		}
		
		[XmlElement("vserver")]
		public string Vserver
		{
			get
			{
				return this.VserverField;
			}
			set
			{
				this.VserverField = value;
			}
		}
	}
}
