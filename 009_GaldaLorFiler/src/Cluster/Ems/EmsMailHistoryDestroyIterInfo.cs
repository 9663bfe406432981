namespace GaldaLor.Filer.Cluster.Ems
{
    /// <summary>
    /// Contains the information about each API invocation.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("ems-mail-history-destroy-iter-info")]
    public partial class EmsMailHistoryDestroyIterInfo : GaldaLor.NaSerializable
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;

        /// <summary>
        /// One entry per mail-history record the call handled. The key fields identify the record,
        /// and the error fields report that record's error.
        /// </summary>
        private EmsMailHistoryInfo EmsMailHistoryKeyField;

        private long? ErrorCodeField;

        private string ErrorMessageField;

        /// <summary>
        /// The primary key fields of a ems-mail-history-info.
        /// The primary key fields of an instance of this object type
        /// uniquely identify the instance.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("ems-mail-history-key")]
        public EmsMailHistoryInfo EmsMailHistoryKey
        {
            get
            {
                return this.EmsMailHistoryKeyField;
            }
            set
            {
                this.EmsMailHistoryKeyField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("error-code")]
        public long? ErrorCode
        {
            get
            {
                return this.ErrorCodeField;
            }
            set
            {
                this.ErrorCodeField = value;
                // Assigning a value, null included, flags error-code as specified. The setter
                // never clears that flag.
                this.ErrorCodeSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("error-message")]
        public string ErrorMessage
        {
            get
            {
                return this.ErrorMessageField;
            }
            set
            {
                this.ErrorMessageField = value;
            }
        }
    }
}
