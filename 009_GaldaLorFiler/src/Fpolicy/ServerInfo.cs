/*
 * Describes one fpolicy server entry: its id, IP and SMB request pipe name, an IDL version, and
 * counts of screened files and screen failures. It also holds an offline filter bit string and
 * four optional booleans: asynchronous mode, version 2, and whether size and owner or a snapshot
 * id are required. The booleans each carry a Specified flag and are written only after their
 * setter runs. The long ids and counters have no flag, so their presence depends on their value
 * alone.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Fpolicy
{
    [XmlRoot("server-info")]
    public partial class ServerInfo : NaSerializable
    {
        /// <summary>
        /// IdlVersion, ServerId and the two counters are typed long. A value outside the Int64
        /// range in the reply makes deserialization throw rather than truncate.
        /// </summary>
        private Nullable<long> IdlVersionField;
        private Nullable<bool> IsAsynchronousField;
        /// <summary>
        /// Each of the four Specified fields in this class follows the same rule. While false, it
        /// keeps its element out of the output. The matching setter sets it to true even when
        /// assigning null, and the serializer sets it when the element is read.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAsynchronousSpecified;
        private Nullable<bool> IsSizeAndOwnerRequiredField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSizeAndOwnerRequiredSpecified;
        private Nullable<bool> IsSnapidRequiredField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSnapidRequiredSpecified;
        private Nullable<bool> IsVersion2Field;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVersion2Specified;
        /// <summary>
        /// The two counters are stored as read. Nothing here relates screen failures to screened
        /// files or checks that either is non-negative.
        /// </summary>
        private Nullable<long> NumberOfScreenFailuresField;
        private Nullable<long> NumberOfScreenedFilesField;
        /// <summary>
        /// OfflineFilterBit is kept as a string, not a bool or number, so it is passed through
        /// exactly as sent.
        /// </summary>
        private string OfflineFilterBitField;
        private Nullable<long> ServerIdField;
        private string ServerIpField;
        private string SmbReqPipeNameField;
        [XmlElement("idl-version")]
        public Nullable<long> IdlVersion
        {
            get { return this.IdlVersionField; }
            set { this.IdlVersionField = value; }
        }

        [XmlElement("is-asynchronous")]
        public Nullable<bool> IsAsynchronous
        {
            get { return this.IsAsynchronousField; }
            set { this.IsAsynchronousField = value; IsAsynchronousSpecified = true;}
        }

        [XmlElement("is-size-and-owner-required")]
        public Nullable<bool> IsSizeAndOwnerRequired
        {
            get { return this.IsSizeAndOwnerRequiredField; }
            set { this.IsSizeAndOwnerRequiredField = value; IsSizeAndOwnerRequiredSpecified = true;}
        }

        [XmlElement("is-snapid-required")]
        public Nullable<bool> IsSnapidRequired
        {
            get { return this.IsSnapidRequiredField; }
            set { this.IsSnapidRequiredField = value; IsSnapidRequiredSpecified = true;}
        }

        [XmlElement("is-version2")]
        public Nullable<bool> IsVersion2
        {
            get { return this.IsVersion2Field; }
            set { this.IsVersion2Field = value; IsVersion2Specified = true;}
        }

        [XmlElement("number-of-screen-failures")]
        public Nullable<long> NumberOfScreenFailures
        {
            get { return this.NumberOfScreenFailuresField; }
            set { this.NumberOfScreenFailuresField = value; }
        }

        [XmlElement("number-of-screened-files")]
        public Nullable<long> NumberOfScreenedFiles
        {
            get { return this.NumberOfScreenedFilesField; }
            set { this.NumberOfScreenedFilesField = value; }
        }

        [XmlElement("offline-filter-bit")]
        public string OfflineFilterBit
        {
            get { return this.OfflineFilterBitField; }
            set { this.OfflineFilterBitField = value; }
        }

        [XmlElement("server-id")]
        public Nullable<long> ServerId
        {
            get { return this.ServerIdField; }
            set { this.ServerIdField = value; }
        }

        [XmlElement("server-ip")]
        public string ServerIp
        {
            get { return this.ServerIpField; }
            set { this.ServerIpField = value; }
        }

        [XmlElement("smb-req-pipe-name")]
        public string SmbReqPipeName
        {
            get { return this.SmbReqPipeNameField; }
            set { this.SmbReqPipeNameField = value; }
        }
    }
}
