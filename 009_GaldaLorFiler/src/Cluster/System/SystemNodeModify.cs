using System.Xml.Serialization;
using System;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.System
{
	[XmlRoot("system-node-modify")]
	public partial class SystemNodeModify : NaApi<SystemNodeModifyResult>
	{
		private Nullable<bool> IsDiffSvcsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDiffSvcsSpecified;
		private string NodeField;
		private string NodeAssetTagField;
		private string NodeLocationField;
		private string NodeOwnerField;
		/// <summary>
		/// Tells whether the set of svcs running on this node is
		/// different than the rest of the cluster.
		/// </summary>
		[XmlElement(@"is-diff-svcs")]
		public Nullable<bool> IsDiffSvcs
		{
			// Assigning, even null, sets IsDiffSvcsSpecified true, so assign only when the flag
			// should be sent.
			get { return this.IsDiffSvcsField; }
			set { this.IsDiffSvcsField = value; this.IsDiffSvcsSpecified = true; }
		}

		/// <summary>
		/// Name of the cluster node
		/// </summary>
		[XmlElement(@"node")]
		public string Node
		{
			// Identifies which node is changed; the other string fields carry the values to write
			// to it.
			get { return this.NodeField; }
			set { this.NodeField = value; }
		}

		/// <summary>
		/// Asset tag of the node
		/// </summary>
		[XmlElement(@"node-asset-tag")]
		public string NodeAssetTag
		{
			get { return this.NodeAssetTagField; }
			set { this.NodeAssetTagField = value; }
		}

		/// <summary>
		/// Information about location of the node
		/// </summary>
		[XmlElement(@"node-location")]
		public string NodeLocation
		{
			get { return this.NodeLocationField; }
			set { this.NodeLocationField = value; }
		}

		/// <summary>
		/// Owner information of the node
		/// </summary>
		[XmlElement(@"node-owner")]
		public string NodeOwner
		{
			get { return this.NodeOwnerField; }
			set { this.NodeOwnerField = value; }
		}
	}
}
