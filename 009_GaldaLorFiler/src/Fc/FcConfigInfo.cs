/*
 * Describes one Fibre Channel adapter's configuration as an XML record: its name, type, state,
 * status and a pending FC type. Every member is a string passed through unchanged, so no value is
 * checked or parsed here.
 */
namespace GaldaLor.Filer.Fc
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    /// <summary>
    /// Serialized under the fc-config-info root; any element absent from the XML leaves the
    /// matching property null on deserialization.
    /// </summary>
    [XmlRoot("fc-config-info")]
    public class FcConfigInfo : NaSerializable
    {
        #region Fields

        #region AdapterName

        /// <summary>
        /// Identifies which adapter the other fields describe.
        /// </summary>
        private string AdapterNameField;

        /// <summary>
        /// <para>Name of the Fibre Channel
        /// adapter</para>
        /// </summary>
        [XmlElement("adapter-name")]
        public string AdapterName
        {
            get
            {
                return this.AdapterNameField;
            }
            set
            {
                this.AdapterNameField = value;
            }
        }

        #endregion

        #region AdapterState

        /// <summary>
        /// State and status are separate elements, adapter-state and adapter-status, and each keeps
        /// the raw text of its own element.
        /// </summary>
        private string AdapterStateField;

        /// <summary>
        /// <para>Current state of the Fibre Channel
        /// adapter</para>
        /// </summary>
        [XmlElement("adapter-state")]
        public string AdapterState
        {
            get
            {
                return this.AdapterStateField;
            }
            set
            {
                this.AdapterStateField = value;
            }
        }

        #endregion

        #region AdapterStatus

        private string AdapterStatusField;

        /// <summary>
        /// <para>Current status of the Fibre Channel
        /// adapter</para>
        /// </summary>
        [XmlElement("adapter-status")]
        public string AdapterStatus
        {
            get
            {
                return this.AdapterStatusField;
            }
            set
            {
                this.AdapterStatusField = value;
            }
        }

        #endregion

        #region AdapterType

        /// <summary>
        /// A plain string with no fixed value list in this class, so compare it as text.
        /// </summary>
        private string AdapterTypeField;

        /// <summary>
        /// <para>Type of Fibre Channel adapter</para>
        /// </summary>
        [XmlElement("adapter-type")]
        public string AdapterType
        {
            get
            {
                return this.AdapterTypeField;
            }
            set
            {
                this.AdapterTypeField = value;
            }
        }

        #endregion

        #region PendingFcType

        /// <summary>
        /// Reported separately from AdapterType, so the two can hold different values.
        /// </summary>
        private string PendingFcTypeField;

        /// <summary>
        /// <para>Pending Fibre Channel type</para>
        /// </summary>
        [XmlElement("pending-fc-type")]
        public string PendingFcType
        {
            get
            {
                return this.PendingFcTypeField;
            }
            set
            {
                this.PendingFcTypeField = value;
            }
        }

        #endregion

        #endregion
    }
}
