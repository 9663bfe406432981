/*
 * Request and response pair for snapmirror-list-destinations: the request sends one
 * source-location string, and the results element yields an array of DestinationInfo records.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapmirror
{
    [XmlRoot("snapmirror-list-destinations", Namespace = "")]
    public partial class SnapmirrorListDestinations : NaApi<SnapmirrorListDestinationsResult>
    {
        private string SourceLocationField;
        [XmlElement("source-location", Namespace = "")]
        public string SourceLocation
        {
            get { return SourceLocationField; }
            set { SourceLocationField = value;  }
        }
    }
    [XmlRoot("results", Namespace = "")]
    public partial class SnapmirrorListDestinationsResult : ApiResult
    {
        private DestinationInfo[] DestinationsField;
        /// <summary>
        /// Expects a destinations wrapper of destination-info children; the array stays null if the
        /// wrapper is missing from the response.
        /// </summary>
        [XmlArrayItem("destination-info", Namespace = "")]
        [XmlArray("destinations", Namespace = "")]
        public DestinationInfo[] Destinations
        {
            get { return DestinationsField; }
            set { DestinationsField = value;  }
        }
    }
}
