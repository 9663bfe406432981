namespace GaldaLor.Filer.Cluster.Vserver {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Information about the record that were to be modified in the iteration.<br />This is the information that was used to select records that were processed<br />by this API.
    /// </summary>
    [XmlRootAttribute("vserver-modify-iter-info")]
    public partial class VserverModifyIterInfo : GaldaLor.NaSerializable {
        private long? ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        private VserverInfo VserverKeyField;
        #region properties
        /// <summary>
        /// This is the error number that occurs when this key fails to be modified.
        /// </summary>
        [XmlElementAttribute("error-code")]
        public long? ErrorCode {
            // Pairs with ErrorMessage for the same key. Null when the response carries no
            // error-code.
            get { return this.ErrorCodeField; }
            set {
                this.ErrorCodeField = value;
                this.ErrorCodeSpecified = true;
            }
        }
        
        /// <summary>
        /// This is the error message that occurs when this key fails to be modified.
        /// </summary>
        [XmlElementAttribute("error-message")]
        public string ErrorMessage {
            // Null when the element is absent from the response.
            get { return this.ErrorMessageField; }
            set { this.ErrorMessageField = value; }
        }
        
        /// <summary>
        /// This is the group of attributes that will be used in the return type.<br />This group is returned back so that the client will know<br />the key values specified in the input.
        /// </summary>
        [XmlElementAttribute("vserver-key")]
        public VserverInfo VserverKey {
            // The echoed key is what tells which input record this error belongs to, since one
            // call can process several records.
            get { return this.VserverKeyField; }
            set { this.VserverKeyField = value; }
        }
        #endregion properties
    }
}
