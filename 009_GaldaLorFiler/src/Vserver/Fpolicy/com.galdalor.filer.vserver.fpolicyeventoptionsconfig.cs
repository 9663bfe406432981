/*
 * Data record for one fpolicy-event-options-config: event name, protocol and vserver strings, two
 * string lists and an optional volume-operation bool. Each list becomes a wrapper element with a
 * fixed item name. The bool is written only while VolumeOperationSpecified is true.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.Fpolicy
{
	using System = global::System;
	using System;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using GaldaLor;
	using GaldaLor.Filer;
	using GaldaLor.Filer.Vserver.Fpolicy;
	
	
	[System.Xml.Serialization.XmlRootAttribute("fpolicy-event-options-config")]
	public partial class FpolicyEventOptionsConfig : NaSerializable
	{
		private string EventNameField;
		/// <summary>
		/// Items are written as fpolicy-operation children; e.g. { "x", "y" } gives a
		/// file-operations element holding two fpolicy-operation elements. A null array omits the
		/// wrapper.
		/// </summary>
		private string[] FileOperationsField;
		/// <summary>
		/// Same list shape, with fpolicy-filter as the item name.
		/// </summary>
		private string[] FilterStringField;
		private string ProtocolField;
		private global::System.Nullable<bool> VolumeOperationField;
		/// <summary>
		/// Starts false and is raised by the VolumeOperation setter, so volume-operation is absent
		/// from a record built in code until assigned.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeOperationSpecified;
		private string VserverField;
		
		[System.Xml.Serialization.XmlElementAttribute("event-name")]
		public string EventName
		{
			get
			{
				return this.EventNameField;
			}
			set
			{
				this.EventNameField = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayAttribute("file-operations")]
		[System.Xml.Serialization.XmlArrayItemAttribute("fpolicy-operation")]
		public string[] FileOperations
		{
			get
			{
				return this.FileOperationsField;
			}
			set
			{
				this.FileOperationsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayAttribute("filter-string")]
		[System.Xml.Serialization.XmlArrayItemAttribute("fpolicy-filter")]
		public string[] FilterString
		{
			get
			{
				return this.FilterStringField;
			}
			set
			{
				this.FilterStringField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("protocol")]
		public string Protocol
		{
			get
			{
				return this.ProtocolField;
			}
			set
			{
				this.ProtocolField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("volume-operation")]
		public System.Nullable<bool> VolumeOperation
		{
			get
			{
				return this.VolumeOperationField;
			}
			set
			{
				this.VolumeOperationField = value;
				// Even null raises the flag, and nothing here lowers it again.
				this.VolumeOperationSpecified = true;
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
