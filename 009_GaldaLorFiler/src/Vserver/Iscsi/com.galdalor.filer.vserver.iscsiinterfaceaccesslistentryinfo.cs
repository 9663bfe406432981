/*
 * Data record for one iscsi-interface-accesslist-entry-info entry holding initiator,
 * interface-name and vserver strings. Each string is mapped to its element by attribute and
 * omitted when null. The class only stores values and has no request, reply or logic of its own.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.Iscsi
{
	using System = global::System;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using GaldaLor;
	using GaldaLor.Filer;
	using GaldaLor.Filer.Vserver.Iscsi;
	
	
	[System.Xml.Serialization.XmlRootAttribute("iscsi-interface-accesslist-entry-info")]
	public partial class IscsiInterfaceAccesslistEntryInfo : NaSerializable
	{
		/// <summary>
		/// Backs Initiator; stored and written unchanged.
		/// </summary>
		private string InitiatorField;
		private string InterfaceNameField;
		private string VserverField;
		
		[System.Xml.Serialization.XmlElementAttribute("initiator")]
		public string Initiator
		{
			get
			{
				return this.InitiatorField;
			}
			set
			{
				this.InitiatorField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("interface-name")]
		public string InterfaceName
		{
			get
			{
				return this.InterfaceNameField;
			}
			set
			{
				this.InterfaceNameField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("vserver")]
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
#pragma warning restore 1591
