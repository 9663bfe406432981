/*
 * Serializable clone-split-estimate-info record with one estimate-blocks count held as long?, null
 * when the element is absent; it has no Specified flag.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("clone-split-estimate-info")]
	public partial class CloneSplitEstimateInfo : NaSerializable
	{
		private Nullable<long> EstimateBlocksField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("estimate-blocks")]
		public Nullable<long> EstimateBlocks
		{
			get { return this.EstimateBlocksField; }
			set { this.EstimateBlocksField = value; }
		}
	}
}
