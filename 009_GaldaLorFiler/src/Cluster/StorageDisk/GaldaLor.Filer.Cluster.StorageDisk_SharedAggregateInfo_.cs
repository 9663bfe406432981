using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageDisk
{
    /// <summary>
    /// <para>The
    /// <code>shared-aggregate-info</code>
    /// element is a container for
    /// information about a shared aggregate.</para>
    ///</summary>
    [XmlRoot("shared-aggregate-info")]
    public partial class SharedAggregateInfo : NaSerializable
    {
        private string AggregateNameField;
        /// <summary>
        /// <para>The name of the shared aggregate.</para>
        ///</summary>
        [XmlElement("aggregate-name")]
        public string AggregateName
        {
            // This is the only field of the container. XmlSerializer fills it from aggregate-name
            // and does not assign it when that element is absent.
            get { return AggregateNameField; }
            set { AggregateNameField = value; }
        }
    }
}
