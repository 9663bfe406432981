/*
 * Request for snapmirror-resume that sends only a destination-location string. The results type is
 * an empty ApiResult subclass, so no response fields are mapped.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapmirror
{
    [XmlRoot("snapmirror-resume", Namespace = "")]
    public partial class SnapmirrorResume : NaApi<SnapmirrorResumeResult>
    {
        private string DestinationLocationField;
        [XmlElement("destination-location", Namespace = "")]
        public string DestinationLocation
        {
            get { return DestinationLocationField; }
            set { DestinationLocationField = value;  }
        }
    }
    [XmlRoot("results", Namespace = "")]
    public class SnapmirrorResumeResult : ApiResult
    {
    }
}
