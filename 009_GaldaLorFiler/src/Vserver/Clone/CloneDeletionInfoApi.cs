/*
 * Data object for a clone-deletion-info element with three string members and one list. The list
 * is wrapped: an extension-info-list element holds one extension-info child per array item, and
 * XmlSerializer writes no wrapper when the array is null.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Vserver.Clone
{
	[XmlRoot("clone-deletion-info")]
	public partial class CloneDeletionInfo : NaSerializable
	{
		private ExtensionInfo[] ExtensionInfoListField;
		private string MinimumSizeField;
		private string VolumeField;
		private string VserverField;
		[XmlArray("extension-info-list")]
		[XmlArrayItem("extension-info")]
		public ExtensionInfo[] ExtensionInfoList 
		{
			get { return ExtensionInfoListField; }
			set { ExtensionInfoListField = value; }
		}
		
		[XmlElement("minimum-size")]
		public string MinimumSize 
		{
			get { return MinimumSizeField; }
			set { MinimumSizeField = value; }
		}
		
		[XmlElement("volume")]
		public string Volume 
		{
			get { return VolumeField; }
			set { VolumeField = value; }
		}
		
		[XmlElement("vserver")]
		public string Vserver 
		{
			get { return VserverField; }
			set { VserverField = value; }
		}
	}
}
