/*
 * Describes one request that XmlSerializer writes as a storage-pool-reassign root element with
 * allocation-units, from-node, storage-pool and to-node children. The generic argument of NaApi
 * pairs this request with StoragePoolReassignResult as its result type.
 */
namespace GaldaLor.Filer.Cluster.StoragePool
{
	using global::System;
	using global::System.Xml;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
	using System = global::System;

	#region StoragePoolReassign 
	[System.Xml.Serialization.XmlRootAttribute("storage-pool-reassign", Namespace="", IsNullable=false)]
	public partial class StoragePoolReassign : NaApi<StoragePoolReassignResult> {
		/// <summary>
		/// This count has no Specified flag, unlike MaxRecords on the iterator requests, so whether
		/// allocation-units is written depends only on how XmlSerializer treats a null int? value.
		/// </summary>
		private int? AllocationUnitsField;
		private String FromNodeField;
		private String StoragePoolField;
		private String ToNodeField;
		#region allocation-units 
		[System.Xml.Serialization.XmlElementAttribute("allocation-units")]
		public int? AllocationUnits { 
			get { return this.AllocationUnitsField; } 
			set { this.AllocationUnitsField = value; }
		}
		#endregion
		#region from-node 
		[System.Xml.Serialization.XmlElementAttribute("from-node")]
		public String FromNode { 
			get { return this.FromNodeField; } 
			set { this.FromNodeField = value; }
		}
		#endregion
		#region storage-pool 
		[System.Xml.Serialization.XmlElementAttribute("storage-pool")]
		public String StoragePool { 
			get { return this.StoragePoolField; } 
			set { this.StoragePoolField = value; }
		}
		#endregion
		#region to-node 
		[System.Xml.Serialization.XmlElementAttribute("to-node")]
		public String ToNode { 
			get { return this.ToNodeField; } 
			set { this.ToNodeField = value; }
		}
		#endregion
	}
	#endregion
}
