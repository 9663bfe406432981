/*
 * Maps a record describing one adapter on a node: its current mode and fc4-type, pending values
 * for both, a status, and three string lists of supported values. XmlSerializer reads and writes
 * it from the attributes alone. The class holds no logic linking the current, pending and
 * supported values.
 */
namespace GaldaLor.Filer.Cluster.Ucm
{
	using global::System;
	using global::System.Xml;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
	using System = global::System;

	#region UcAdapterInfo 
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="")]
	[System.Xml.Serialization.XmlRootAttribute("uc-adapter-info", Namespace="", IsNullable=false)]
	public partial class UcAdapterInfo : NaSerializable {
		private String AdapterNameField;
		private String Fc4TypeField;
		private String ModeField;
		private String NodeNameField;
		/// <summary>
		/// Pending values are stored beside the current ones rather than replacing them, so Mode
		/// and PendingMode can both be set and can differ.
		/// </summary>
		private String PendingFc4TypeField;
		private String PendingModeField;
		private String StatusField;
		/// <summary>
		/// Three string arrays hold the supported values; each is serialized as a wrapper element
		/// with one child per value.
		/// </summary>
		private String[] SupportedFc4TypeForCnaModeField;
		private String[] SupportedFc4TypeForFcModeField;
		private String[] SupportedModeField;
		#region adapter-name 
		[System.Xml.Serialization.XmlElementAttribute("adapter-name")]
		public String AdapterName { 
			get { return this.AdapterNameField; } 
			set { this.AdapterNameField = value; }
		}
		#endregion
		#region fc4-type 
		[System.Xml.Serialization.XmlElementAttribute("fc4-type")]
		public String Fc4Type { 
			get { return this.Fc4TypeField; } 
			set { this.Fc4TypeField = value; }
		}
		#endregion
		#region mode 
		[System.Xml.Serialization.XmlElementAttribute("mode")]
		public String Mode { 
			get { return this.ModeField; } 
			set { this.ModeField = value; }
		}
		#endregion
		#region node-name 
		[System.Xml.Serialization.XmlElementAttribute("node-name")]
		public String NodeName { 
			get { return this.NodeNameField; } 
			set { this.NodeNameField = value; }
		}
		#endregion
		#region pending-fc4-type 
		[System.Xml.Serialization.XmlElementAttribute("pending-fc4-type")]
		public String PendingFc4Type { 
			get { return this.PendingFc4TypeField; } 
			set { this.PendingFc4TypeField = value; }
		}
		#endregion
		#region pending-mode 
		[System.Xml.Serialization.XmlElementAttribute("pending-mode")]
		public String PendingMode { 
			get { return this.PendingModeField; } 
			set { this.PendingModeField = value; }
		}
		#endregion
		#region status 
		[System.Xml.Serialization.XmlElementAttribute("status")]
		public String Status { 
			get { return this.StatusField; } 
			set { this.StatusField = value; }
		}
		#endregion
		#region supported-fc4-type-for-cna-mode 
		/// <summary>
		/// Two arrays use the same item name, ucm-type, under different wrapper names, so the
		/// wrapper alone decides which property an item lands in. For example, a
		/// supported-fc4-type-for-fc-mode element with two ucm-type children fills a two-element
		/// SupportedFc4TypeForFcMode.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("ucm-type")]
		[System.Xml.Serialization.XmlArrayAttribute("supported-fc4-type-for-cna-mode")]
		public String[] SupportedFc4TypeForCnaMode { 
			get { return this.SupportedFc4TypeForCnaModeField; } 
			set { this.SupportedFc4TypeForCnaModeField = value; }
		}
		#endregion
		#region supported-fc4-type-for-fc-mode 
		[System.Xml.Serialization.XmlArrayItemAttribute("ucm-type")]
		[System.Xml.Serialization.XmlArrayAttribute("supported-fc4-type-for-fc-mode")]
		public String[] SupportedFc4TypeForFcMode { 
			get { return this.SupportedFc4TypeForFcModeField; } 
			set { this.SupportedFc4TypeForFcModeField = value; }
		}
		#endregion
		#region supported-mode 
		/// <summary>
		/// Items here are named ucm-mode rather than ucm-type, so a ucm-type child inside
		/// supported-mode is not read as an item.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("ucm-mode")]
		[System.Xml.Serialization.XmlArrayAttribute("supported-mode")]
		public String[] SupportedMode { 
			get { return this.SupportedModeField; } 
			set { this.SupportedModeField = value; }
		}
		#endregion
	}
	#endregion
}
