namespace GaldaLor.Filer.Cluster.Qos
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// <nodietag name="qos-settings-read-ahead-modify-iter-infoType"><subsys>QOS</subsys></nodietag>
    /// <para>Information about qos settings read ahead for iter.</para>
    /// </summary>
    [XmlRootAttribute("qos-settings-read-ahead-modify-iter-info")]
    public partial class QosSettingsReadAheadModifyIterInfo : NaSerializable
    {
        private global::System.Nullable<global::System.Int64> ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private global::System.String ErrorMessageField;
        private GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadInfo QosSettingsReadAheadKeyField;
        /// <summary>
        /// The error code, if the verification succeed with an error.
        /// </summary>
        [XmlElement("error-code")]
        public System.Nullable<System.Int64> ErrorCode
        {
            // ErrorCode and ErrorMessage are separate elements and either may arrive without the
            // other, so check both before treating an entry as successful.
            get { return this.ErrorCodeField; }
            set { this.ErrorCodeField = value; this.ErrorCodeSpecified = true; }
        }

        /// <summary>
        /// The error message, if the verification fails. The possible error
        /// code and the corresponding error messages could be:
        /// &lt;br&gt;x60000: "Cannot connect to the host.",
        ///&lt;br&gt;x60001: "Failed to login to the host. Check whether the host,
        /// username and password are correct",
        ///&lt;br&gt;x60002: "Error Logging into the host.",
        ///&lt;br&gt;x60003: "Unexpected error while obtaining host info:
        /// Failed reading initial sync packet into intermediate file",
        ///&lt;br&gt;x60004: "Unexpected error while obtaining host info: Error
        /// reading initial sync packet",
        ///&lt;br&gt;x60005: "Unexpected error while obtaining host info: Dump file
        /// does not have petshops",
        ///&lt;br&gt;x60006:"Cache volume(s) not found in the host"
        ///&lt;br&gt;For Unix host verification, the native error code will be looked
        /// up in /usr/include/errno.h for the exact error message.
        /// </summary>
        [XmlElement("error-message")]
        public System.String ErrorMessage
        {
            // ErrorMessage is free text, so match on ErrorCode rather than on wording.
            get { return this.ErrorMessageField; }
            set { this.ErrorMessageField = value; }
        }

        /// <summary>
        /// Policy group class name
        /// </summary>
        [XmlElement("qos-settings-read-ahead-key")]
        public GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadInfo QosSettingsReadAheadKey
        {
            // The key names which read-ahead setting this entry reports on, so each outcome can be
            // matched to a requested record.
            get { return this.QosSettingsReadAheadKeyField; }
            set { this.QosSettingsReadAheadKeyField = value; }
        }

        /// <summary>
        /// Public parameterless constructor needed by XmlSerializer.
        /// </summary>
        public QosSettingsReadAheadModifyIterInfo()
        {
        }
    }
}
