using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cifs {
    using System = global::System;
    /// <summary>
    /// Info of files opened in a CIFS session
    /// </summary>
    [XmlRoot("cifs-session-file")]
    public partial class CifsSessionFile : NaSerializable
    {
        private global::System.Nullable<long> ConnectionIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ConnectionIdSpecified;
        private string ContinuouslyAvailableField;
        private global::System.Nullable<decimal> FileIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FileIdSpecified;
        private string FileTypeField;
        private string HostingAggregateField;
        private string HostingVolumeField;
        private string NodeField;
        private string OpenModeField;
        private string PathField;
        private global::System.Nullable<long> RangeLocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RangeLocksSpecified;
        private string ReconnectedField;
        private global::System.Nullable<decimal> SessionIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SessionIdSpecified;
        private string ShareField;
        private string ShareModeField;
        private string VserverField;

        #region Properties
        /// <summary>
        /// <para>
        /// The connection-id element.
        /// </para>
        /// </summary>
        [XmlElement("connection-id")]
        public System.Nullable<long> ConnectionId
        {
            // ConnectionId and RangeLocks are nullable longs, while FileId and SessionId are
            // nullable decimals. Mind these types when comparing ids across records.
            get { return ConnectionIdField; }
            set
            {
                // Any assignment, null included, raises ConnectionIdSpecified. The other numeric
                // setters in this class behave the same way.
                ConnectionIdField = value;
                ConnectionIdSpecified = true;
            }
        }

        /// <summary>
        /// <para>
        /// The continuously-available element.
        /// </para>
        /// </summary>
        [XmlElement("continuously-available")]
        public string ContinuouslyAvailable
        {
            // This is held as a string, not a bool, so the returned text is kept as is and not
            // parsed.
            get { return ContinuouslyAvailableField; }
            set { ContinuouslyAvailableField = value; }
        }

        /// <summary>
        /// <para>
        /// The file-id element.
        /// </para>
        /// </summary>
        [XmlElement("file-id")]
        public System.Nullable<decimal> FileId
        {
            // A decimal holds integers well past the range of long, so large ids are not cut short
            // on read.
            get { return FileIdField; }
            set
            {
                FileIdField = value;
                FileIdSpecified = true;
            }
        }

        /// <summary>
        /// <para>
        /// The file-type element.
        /// </para>
        /// </summary>
        [XmlElement("file-type")]
        public string FileType
        {
            get { return FileTypeField; }
            set { FileTypeField = value; }
        }

        /// <summary>
        /// <para>
        /// The hosting-aggregate element.
        /// </para>
        /// </summary>
        [XmlElement("hosting-aggregate")]
        public string HostingAggregate
        {
            get { return HostingAggregateField; }
            set { HostingAggregateField = value; }
        }

        /// <summary>
        /// <para>
        /// The hosting-volume element.
        /// </para>
        /// </summary>
        [XmlElement("hosting-volume")]
        public string HostingVolume
        {
            get { return HostingVolumeField; }
            set { HostingVolumeField = value; }
        }

        /// <summary>
        /// <para>
        /// The node element.
        /// </para>
        /// </summary>
        [XmlElement("node")]
        public string Node
        {
            get { return NodeField; }
            set { NodeField = value; }
        }

        /// <summary>
        /// <para>
        /// The open-mode element.
        /// </para>
        /// </summary>
        [XmlElement("open-mode")]
        public string OpenMode
        {
            // OpenMode and ShareMode are separate text fields, and neither is parsed here.
            get { return OpenModeField; }
            set { OpenModeField = value; }
        }

        /// <summary>
        /// <para>
        /// The path element.
        /// </para>
        /// </summary>
        [XmlElement("path")]
        public string Path
        {
            get { return PathField; }
            set { PathField = value; }
        }

        /// <summary>
        /// <para>
        /// The range-locks element.
        /// </para>
        /// </summary>
        [XmlElement("range-locks")]
        public System.Nullable<long> RangeLocks
        {
            // This is a count held as a nullable long, not a list of the locks themselves.
            get { return RangeLocksField; }
            set
            {
                RangeLocksField = value;
                RangeLocksSpecified = true;
            }
        }

        /// <summary>
        /// <para>
        /// The reconnected element.
        /// </para>
        /// </summary>
        [XmlElement("reconnected")]
        public string Reconnected
        {
            // Like ContinuouslyAvailable, this is a string rather than a bool.
            get { return ReconnectedField; }
            set { ReconnectedField = value; }
        }

        /// <summary>
        /// <para>
        /// The session-id element.
        /// </para>
        /// </summary>
        [XmlElement("session-id")]
        public System.Nullable<decimal> SessionId
        {
            // This is a decimal like FileId. Converting it to long overflows for values above
            // long.MaxValue.
            get { return SessionIdField; }
            set
            {
                SessionIdField = value;
                SessionIdSpecified = true;
            }
        }

        /// <summary>
        /// <para>
        /// The share element.
        /// </para>
        /// </summary>
        [XmlElement("share")]
        public string Share
        {
            get { return ShareField; }
            set { ShareField = value; }
        }

        /// <summary>
        /// <para>
        /// The share-mode element.
        /// </para>
        /// </summary>
        [XmlElement("share-mode")]
        public string ShareMode
        {
            get { return ShareModeField; }
            set { ShareModeField = value; }
        }

        /// <summary>
        /// <para>
        /// The vserver element.
        /// </para>
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return VserverField; }
            set { VserverField = value; }
        }
        #endregion

    }
}
