/*
 * Describes a request and reply for the volume status of a SnapMirror volume, mapped to XML by the
 * attribute names. A caller sets Volume on the request, which is written as the
 * "snapmirror-get-volume-status" root with one "volume" element. The reply is read from "results"
 * into four nullable flags, each paired with its own Specified field.
 */
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
    /// <summary>
    /// <para>Status of a Snapmirror volume</para>
    ///</summary>
    
    [XmlRoot("snapmirror-get-volume-status")]
    public partial class SnapmirrorGetVolumeStatus : NaApi<GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorGetVolumeStatusResult>
    {
        /// <summary>
        /// Holds whatever string is assigned. Nothing here checks it for null or empty.
        /// </summary>
        private string VolumeField;
        /// <summary>
        /// <para>Name of volume</para>
        ///</summary>
        [XmlElement("volume")]
        public string Volume
        {
            get { return VolumeField; }
            set { VolumeField = value; }
        }

    }
    
    /// <summary>
    /// ZAPI response .. </summary>
    [XmlRoot("results")]
    public partial class SnapmirrorGetVolumeStatusResult : ApiResult
    {
        private bool? IsDestinationField;
        /// <summary>
        /// By XmlSerializer's naming convention, this public XmlIgnore bool decides whether
        /// is-destination is written, and it records whether that element was read.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDestinationSpecified;
        private bool? IsSourceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSourceSpecified;
        private bool? IsTransferBrokenField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsTransferBrokenSpecified;
        private bool? IsTransferInProgressField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsTransferInProgressSpecified;
        /// <summary>
        /// <para>Is data protection destintation</para>
        ///</summary>
        [XmlElement("is-destination")]
        public bool? IsDestination
        {
            get { return IsDestinationField; }
            // Assigning any value, null included, marks the element as specified. Nothing here
            // sets the flag back to false.
            set { IsDestinationField = value; IsDestinationSpecified = true;  }
        }

        /// <summary>
        /// <para>Is data protection source</para>
        ///</summary>
        [XmlElement("is-source")]
        public bool? IsSource
        {
            get { return IsSourceField; }
            // Follows the same rule as IsDestination: any assignment sets IsSourceSpecified to
            // true.
            set { IsSourceField = value; IsSourceSpecified = true;  }
        }

        /// <summary>
        /// <para>Is data protection transfer broken</para>
        ///</summary>
        [XmlElement("is-transfer-broken")]
        public bool? IsTransferBroken
        {
            get { return IsTransferBrokenField; }
            set { IsTransferBrokenField = value; IsTransferBrokenSpecified = true;  }
        }

        /// <summary>
        /// <para>Is data protection transfer in progress</para>
        ///</summary>
        [XmlElement("is-transfer-in-progress")]
        public bool? IsTransferInProgress
        {
            get { return IsTransferInProgressField; }
            // Reading the flag without checking IsTransferInProgressSpecified cannot tell an
            // element that was never received apart from one explicitly set to null.
            set { IsTransferInProgressField = value; IsTransferInProgressSpecified = true;  }
        }
    }
}
