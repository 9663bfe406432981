/*
 * Data object for an fcp-connected-initiator-info element holding two wrapped lists and three
 * scalar members. The initiator group list uses InitiatorGroupListInfo from the Igroup namespace,
 * while the alias list uses PortnameAliasName from this namespace.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Vserver.Fcp
{
	[XmlRoot("fcp-connected-initiator-info")]
	public partial class FcpConnectedInitiatorInfo : NaSerializable
	{
		/// <summary>
		/// Fully qualified because the Igroup namespace is not imported in this file.
		/// </summary>
		private GaldaLor.Filer.Vserver.Igroup.InitiatorGroupListInfo[] InitiatorGroupListField;
		private string NodeNameField;
		/// <summary>
		/// Has no Specified flag, so its setter only stores the value.
		/// </summary>
		private Nullable<long> PortAddressField;
		private string PortNameField;
		private PortnameAliasName[] PortnameAliasListField;
		[XmlArray("initiator-group-list")]
		[XmlArrayItem("initiator-group-list-info")]
		public GaldaLor.Filer.Vserver.Igroup.InitiatorGroupListInfo[] InitiatorGroupList 
		{
			get { return InitiatorGroupListField; }
			set { InitiatorGroupListField = value; }
		}
		
		[XmlElement("node-name")]
		public string NodeName 
		{
			get { return NodeNameField; }
			set { NodeNameField = value; }
		}
		
		[XmlElement("port-address")]
		public Nullable<long> PortAddress 
		{
			get { return PortAddressField; }
			set { PortAddressField = value; }
		}
		
		[XmlElement("port-name")]
		public string PortName 
		{
			get { return PortNameField; }
			set { PortNameField = value; }
		}
		
		[XmlArray("portname-alias-list")]
		[XmlArrayItem("portname-alias-name")]
		public PortnameAliasName[] PortnameAliasList 
		{
			get { return PortnameAliasListField; }
			set { PortnameAliasListField = value; }
		}
	}
}
