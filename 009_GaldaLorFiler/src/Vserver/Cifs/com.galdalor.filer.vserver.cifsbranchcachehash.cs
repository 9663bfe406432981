/*
 * Holds the cifs-branchcache-hash request and its memberless results reply, plus a
 * cifs-branchcache data record, all shaped only by XmlSerializer attributes. Element names come
 * from the attributes, not the property names. No method here does any work: callers fill in
 * properties and pass the object on.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.Cifs
{
	using System = global::System;
	using System;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using GaldaLor;
	using GaldaLor.Filer;
	using GaldaLor.Filer.Vserver.Cifs;
	
	
	[System.Xml.Serialization.XmlRootAttribute("cifs-branchcache-hash")]
	public partial class CifsBranchcacheHash : NaApi<CifsBranchcacheHashResult>
	{
		private string PathField;
		private global::System.Nullable<bool> RecurseField;
		/// <summary>
		/// XmlSerializer reads this flag to decide whether recurse is written. XmlIgnore keeps the
		/// flag itself out of the XML, and it starts false.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RecurseSpecified;
		
		[System.Xml.Serialization.XmlElementAttribute("path")]
		public string Path
		{
			get
			{
				return this.PathField;
			}
			set
			{
				this.PathField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("recurse")]
		public System.Nullable<bool> Recurse
		{
			get
			{
				return this.RecurseField;
			}
			set
			{
				this.RecurseField = value;
				// Any assignment, null included, raises the flag, and nothing here lowers it; set
				// RecurseSpecified to false by hand to drop recurse again.
				this.RecurseSpecified = true;
			}
		}
	}
	
	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class CifsBranchcacheHashResult : GaldaLor.ApiResult
	{
	}
	
	[System.Xml.Serialization.XmlRootAttribute("cifs-branchcache")]
	public partial class CifsBranchcache : NaSerializable
	{
		/// <summary>
		/// A non-nullable decimal with no Specified flag, so hash-store-max-size is always written,
		/// as 0 when never assigned.
		/// </summary>
		private decimal HashStoreMaxSizeField;
		private string HashStorePathField;
		private string OperatingModeField;
		private string ServerKeyField;
		private string[] VersionsField;
		private string VserverField;
		
		[System.Xml.Serialization.XmlElementAttribute("hash-store-max-size")]
		public decimal HashStoreMaxSize
		{
			get
			{
				return this.HashStoreMaxSizeField;
			}
			set
			{
				this.HashStoreMaxSizeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("hash-store-path")]
		public string HashStorePath
		{
			get
			{
				return this.HashStorePathField;
			}
			set
			{
				this.HashStorePathField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("operating-mode")]
		public string OperatingMode
		{
			get
			{
				return this.OperatingModeField;
			}
			set
			{
				this.OperatingModeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("server-key")]
		public string ServerKey
		{
			get
			{
				return this.ServerKeyField;
			}
			set
			{
				this.ServerKeyField = value;
			}
		}
		
		/// <summary>
		/// Written as a versions wrapper with one cifs-bc-version-control child per item. A null
		/// array omits the wrapper, while an empty one writes it with no children.
		/// </summary>
		[System.Xml.Serialization.XmlArrayAttribute("versions")]
		[System.Xml.Serialization.XmlArrayItemAttribute("cifs-bc-version-control")]
		public string[] Versions
		{
			get
			{
				return this.VersionsField;
			}
			set
			{
				this.VersionsField = value;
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
