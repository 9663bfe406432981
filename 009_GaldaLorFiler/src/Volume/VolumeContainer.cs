using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{
	/// <summary>
	/// Provides the name of the containing aggregate(s) of the specified volume.
	/// </summary>
	[XmlRoot("volume-container")]
	public partial class VolumeContainer : NaApi<VolumeContainerResult>
	{
		private string VolumeField;
	
		/// <summary>
		///   Name of the volume. Type: VolumeNameType <br />
		///  
		/// </summary>
		[XmlElement("volume")]
		public string Volume
		{
			get
			{
				return VolumeField;
			}
			set
			{
				// The volume whose containing aggregate is requested.
				VolumeField = value;
			}
		}
	}

	[XmlRoot("results")]
	public partial class VolumeContainerResult : ApiResult
	{
		private string ContainingAggregateField;
	
		/// <summary>
		///   Name of the containing aggregate of the volume. Type: AggrName <br />
		///  
		/// </summary>		
		[XmlElement("containing-aggregate")]
		public string ContainingAggregate
		{
			get
			{
				return ContainingAggregateField;
			}
			set
			{
				// Despite the summary's plural, this is a single string holding one aggregate
				// name.
				ContainingAggregateField = value;
			}
		}
	}	
}
