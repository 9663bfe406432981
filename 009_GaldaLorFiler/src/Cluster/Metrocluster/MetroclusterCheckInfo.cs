/*
 * Holds one check row: a component, a result, optional additional text and an optional integer
 * timestamp, all mapped to metrocluster-check-info by XmlSerializer.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Metrocluster
{
    /// <summary>
    /// Contains scan information for 7-mode Metrocluster.
    /// </summary>
    [XmlRoot("metrocluster-check-info")]
    public partial class MetroclusterCheckInfo : NaSerializable
    {
        private string AdditionalInfoField;
        private string ComponentField;
        private string ResultField;
        /// <summary>
        /// Timestamp is int?, not long. The setter raises TimestampSpecified even for null, so only
        /// an instance that never assigns it leaves the element out.
        /// </summary>
        private int? TimestampField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimestampSpecified;

        [ XmlElement("additional-info") ]
        public string AdditionalInfo 
        {
            get { return AdditionalInfoField; }
            set { AdditionalInfoField = value; }
        }

        [ XmlElement("component") ]
        public string Component 
        {
            get { return ComponentField; }
            set { ComponentField = value; }
        }

        [ XmlElement("result") ]
        public string Result 
        {
            get { return ResultField; }
            set { ResultField = value; }
        }

        [ XmlElement("timestamp") ]
        public int? Timestamp 
        {
            get { return TimestampField; }
            set { TimestampField = value; TimestampSpecified = true; }
        }

    }
}
