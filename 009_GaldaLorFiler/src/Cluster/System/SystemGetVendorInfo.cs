/*
 * Describes a request that declares no members of its own here, so its XML is just an empty
 * system-get-vendor-info root. Its result has nine string fields, each read back from a like-named
 * element under results.
 */
namespace GaldaLor.Filer.Cluster.System
{
	using global::System;
	using global::System.Xml;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
	using System = global::System;

	#region SystemGetVendorInfo 
	[System.Xml.Serialization.XmlRootAttribute("system-get-vendor-info", Namespace="", IsNullable=false)]
	public partial class SystemGetVendorInfo : NaApi<SystemGetVendorInfoResult> {
	}
	#endregion
	#region SystemGetVendorInfoResult 
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="")]
	[System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
	public partial class SystemGetVendorInfoResult : ApiResult {
		/// <summary>
		/// Every field here is a string, with no numeric parsing and no Specified flags, so an
		/// element missing from the reply leaves its property null and each one has to be
		/// null-checked before use.
		/// </summary>
		private String AutosupportEmailField;
		private String AutosupportUrlField;
		private String CompleteNameField;
		private String CustomerSupportContactField;
		private String CustomerSupportNameField;
		private String InformationUrlField;
		private String OntapOidPrefixField;
		private String ProductUrlField;
		private String ShortNameField;
		#region autosupport-email 
		/// <summary>
		/// The e-mail address and the URLs below are kept as raw strings; no format check or Uri
		/// parsing happens when they are read.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("autosupport-email")]
		public String AutosupportEmail { 
			get { return this.AutosupportEmailField; } 
			set { this.AutosupportEmailField = value; }
		}
		#endregion
		#region autosupport-url 
		[System.Xml.Serialization.XmlElementAttribute("autosupport-url")]
		public String AutosupportUrl { 
			get { return this.AutosupportUrlField; } 
			set { this.AutosupportUrlField = value; }
		}
		#endregion
		#region complete-name 
		[System.Xml.Serialization.XmlElementAttribute("complete-name")]
		public String CompleteName { 
			get { return this.CompleteNameField; } 
			set { this.CompleteNameField = value; }
		}
		#endregion
		#region customer-support-contact 
		/// <summary>
		/// CustomerSupportContact and CustomerSupportName are separate elements, so one may be
		/// present while the other is null.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("customer-support-contact")]
		public String CustomerSupportContact { 
			get { return this.CustomerSupportContactField; } 
			set { this.CustomerSupportContactField = value; }
		}
		#endregion
		#region customer-support-name 
		[System.Xml.Serialization.XmlElementAttribute("customer-support-name")]
		public String CustomerSupportName { 
			get { return this.CustomerSupportNameField; } 
			set { this.CustomerSupportNameField = value; }
		}
		#endregion
		#region information-url 
		[System.Xml.Serialization.XmlElementAttribute("information-url")]
		public String InformationUrl { 
			get { return this.InformationUrlField; } 
			set { this.InformationUrlField = value; }
		}
		#endregion
		#region ontap-oid-prefix 
		/// <summary>
		/// Kept as an opaque string; nothing here splits or validates the prefix.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("ontap-oid-prefix")]
		public String OntapOidPrefix { 
			get { return this.OntapOidPrefixField; } 
			set { this.OntapOidPrefixField = value; }
		}
		#endregion
		#region product-url 
		[System.Xml.Serialization.XmlElementAttribute("product-url")]
		public String ProductUrl { 
			get { return this.ProductUrlField; } 
			set { this.ProductUrlField = value; }
		}
		#endregion
		#region short-name 
		/// <summary>
		/// ShortName and CompleteName are independent elements as well; neither is derived from the
		/// other.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("short-name")]
		public String ShortName { 
			get { return this.ShortNameField; } 
			set { this.ShortNameField = value; }
		}
		#endregion
	}
	#endregion
}
