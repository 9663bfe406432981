/*
 * Request object for net-port-modify. Node and Port pick the port, and the other members carry the
 * settings to change: duplex, flow control and speed strings, the MTU values, the auto-revert
 * delay, the administrative up state and auto-negotiation. Null strings are omitted, and each
 * nullable number or flag is omitted until its setter runs. A request that assigns only Node, Port
 * and Mtu = 9000 therefore writes just those three elements.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Net
{
	[XmlRoot("net-port-modify")]
	public partial class NetPortModify : NaApi<GaldaLor.Filer.Cluster.Net.NetPortModifyResult>
	{
		/// <summary>
		/// Duplex, flow control and speed are free strings. This class checks no values, so a
		/// misspelt setting is sent as it is.
		/// </summary>
		private string AdministrativeDuplexField;
		private string AdministrativeFlowcontrolField;
		private string AdministrativeSpeedField;
		/// <summary>
		/// AutorevertDelay is a 64-bit count with its own flag; it is written only once assigned.
		/// </summary>
		private Nullable<Int64> AutorevertDelayField;
		/// <summary>
		/// XmlSerializer pairs this bool with AutorevertDelay by its Specified suffix. XmlIgnore
		/// keeps the flag itself out of the XML.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutorevertDelaySpecified;
		/// <summary>
		/// Ipspace is a plain string without a flag, written whenever it is not null.
		/// </summary>
		private string IpspaceField;
		private Nullable<bool> IsAdministrativeAutoNegotiateField;
		/// <summary>
		/// Assigning false still raises this flag, so IsAdministrativeAutoNegotiate = false is sent
		/// as an explicit false rather than dropped. Only a property that was never assigned is
		/// left out.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAdministrativeAutoNegotiateSpecified;
		private Nullable<bool> IsAdministrativeUpField;
		/// <summary>
		/// Likewise IsAdministrativeUp = false writes
		/// &lt;is-administrative-up&gt;false&lt;/is-administrative-up&gt;, which is a different
		/// request from leaving it unset.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAdministrativeUpSpecified;
		/// <summary>
		/// Mtu and MtuAdmin are separate elements with separate flags. Setting Mtu = 1500 writes
		/// only mtu, and mtu-admin stays absent until MtuAdmin is assigned.
		/// </summary>
		private Nullable<Int64> MtuField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MtuSpecified;
		private Nullable<Int64> MtuAdminField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MtuAdminSpecified;
		/// <summary>
		/// Node and Port have no flags, so they are written whenever they are non-null. Nothing in
		/// this class requires them to be set before the request is used.
		/// </summary>
		private string NodeField;
		private string PortField;
		/// <summary>
		/// Role travels as a plain string like the other text settings and is omitted while null.
		/// </summary>
		private string RoleField;
		/// <summary>
		/// The AdministrativeDuplex element.
		/// </summary>
		[XmlElement("administrative-duplex")]
		public string AdministrativeDuplex
		{
			get { return this.AdministrativeDuplexField; }
			set { this.AdministrativeDuplexField = value; }
		}
		/// <summary>
		/// The AdministrativeFlowcontrol element.
		/// </summary>
		[XmlElement("administrative-flowcontrol")]
		public string AdministrativeFlowcontrol
		{
			get { return this.AdministrativeFlowcontrolField; }
			set { this.AdministrativeFlowcontrolField = value; }
		}
		/// <summary>
		/// The AdministrativeSpeed element.
		/// </summary>
		[XmlElement("administrative-speed")]
		public string AdministrativeSpeed
		{
			get { return this.AdministrativeSpeedField; }
			set { this.AdministrativeSpeedField = value; }
		}
		/// <summary>
		/// The AutorevertDelay element.
		/// </summary>
		[XmlElement("autorevert-delay")]
		public Nullable<Int64> AutorevertDelay
		{
			get { return this.AutorevertDelayField; }
			set { this.AutorevertDelayField = value; this.AutorevertDelaySpecified = true; }
		}
		/// <summary>
		/// The Ipspace element.
		/// </summary>
		[XmlElement("ipspace")]
		public string Ipspace
		{
			get { return this.IpspaceField; }
			set { this.IpspaceField = value; }
		}
		/// <summary>
		/// The IsAdministrativeAutoNegotiate element.
		/// </summary>
		[XmlElement("is-administrative-auto-negotiate")]
		public Nullable<bool> IsAdministrativeAutoNegotiate
		{
			get { return this.IsAdministrativeAutoNegotiateField; }
			set { this.IsAdministrativeAutoNegotiateField = value; this.IsAdministrativeAutoNegotiateSpecified = true; }
		}
		/// <summary>
		/// The IsAdministrativeUp element.
		/// </summary>
		[XmlElement("is-administrative-up")]
		public Nullable<bool> IsAdministrativeUp
		{
			get { return this.IsAdministrativeUpField; }
			set { this.IsAdministrativeUpField = value; this.IsAdministrativeUpSpecified = true; }
		}
		/// <summary>
		/// The Mtu element.
		/// </summary>
		[XmlElement("mtu")]
		public Nullable<Int64> Mtu
		{
			get { return this.MtuField; }
			set { this.MtuField = value; this.MtuSpecified = true; }
		}
		/// <summary>
		/// The MtuAdmin element.
		/// </summary>
		[XmlElement("mtu-admin")]
		public Nullable<Int64> MtuAdmin
		{
			get { return this.MtuAdminField; }
			set { this.MtuAdminField = value; this.MtuAdminSpecified = true; }
		}
		/// <summary>
		/// The Node element.
		/// </summary>
		[XmlElement("node")]
		public string Node
		{
			get { return this.NodeField; }
			set { this.NodeField = value; }
		}
		/// <summary>
		/// The Port element.
		/// </summary>
		[XmlElement("port")]
		public string Port
		{
			get { return this.PortField; }
			set { this.PortField = value; }
		}
		/// <summary>
		/// The Role element.
		/// </summary>
		[XmlElement("role")]
		public string Role
		{
			get { return this.RoleField; }
			set { this.RoleField = value; }
		}
	}
}
