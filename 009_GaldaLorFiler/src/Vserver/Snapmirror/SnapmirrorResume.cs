/*
 * Request serialized as snapmirror-resume with six optional strings: a location, a volume and a
 * vserver for the destination side, and the same three for the source side. Its reply type,
 * SnapmirrorResumeResult, returns a result-operation-id.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Snapmirror;

namespace GaldaLor.Filer.Vserver.Snapmirror
{
	/// <remarks/>
	[XmlRoot("snapmirror-resume")]
	public partial class SnapmirrorResume : NaApi<SnapmirrorResumeResult>
	{
		/// <summary>
		/// Every field here is a reference type with no Specified flag. Whichever fields stay null
		/// are omitted, so the request carries only the strings that were set.
		/// </summary>
		private string DestinationLocationField;
		private string DestinationVolumeField;
		private string DestinationVserverField;
		/// <summary>
		/// Nothing here makes the location strings exclusive of the volume and vserver pairs, so
		/// both forms can be sent at once.
		/// </summary>
		private string SourceLocationField;
		private string SourceVolumeField;
		private string SourceVserverField;

		/// <remarks/>
		[XmlElement("destination-location")]
		public string DestinationLocation
		{
			get
			{
				return this.DestinationLocationField;
			}
			set
			{
			    this.DestinationLocationField = value;
			}
		}

		/// <remarks/>
		[XmlElement("destination-volume")]
		public string DestinationVolume
		{
			get
			{
				return this.DestinationVolumeField;
			}
			set
			{
			    this.DestinationVolumeField = value;
			}
		}

		/// <remarks/>
		[XmlElement("destination-vserver")]
		public string DestinationVserver
		{
			get
			{
				return this.DestinationVserverField;
			}
			set
			{
			    this.DestinationVserverField = value;
			}
		}

		/// <remarks/>
		[XmlElement("source-location")]
		public string SourceLocation
		{
			get
			{
				return this.SourceLocationField;
			}
			set
			{
			    this.SourceLocationField = value;
			}
		}

		/// <remarks/>
		[XmlElement("source-volume")]
		public string SourceVolume
		{
			get
			{
				return this.SourceVolumeField;
			}
			set
			{
			    this.SourceVolumeField = value;
			}
		}

		/// <remarks/>
		[XmlElement("source-vserver")]
		public string SourceVserver
		{
			get
			{
				return this.SourceVserverField;
			}
			set
			{
			    this.SourceVserverField = value;
			}
		}
	}
}
