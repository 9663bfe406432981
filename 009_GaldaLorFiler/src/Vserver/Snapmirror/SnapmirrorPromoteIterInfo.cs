namespace GaldaLor.Filer.Vserver.Snapmirror
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Snapmirror;

    /// <summary>
    /// The SnapmirrorPromoteIterInfo type.</summary>
    [XmlRoot("snapmirror-promote-iter-info")]
    public partial class SnapmirrorPromoteIterInfo : NaSerializable
    {
        private long? ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        private SnapmirrorInfo SnapmirrorKeyField;
        
        /// <summary>
        /// Error code. <p>Attributes: required-for-create, non-modifiable</summary>
        [XmlElement("error-code")]
        public long? ErrorCode
        {
            get
            {
                // ErrorCode stays null when the entry has no error-code element, which is
                // different from a code of 0.
                return ErrorCodeField;
            }
            set
            {
                ErrorCodeField = value;
                // Assigning a value marks error-code for output. When reading, the setter runs
                // only if the element is present.
                ErrorCodeSpecified = true;
            }
        }
        
        /// <summary>
        /// Error message on why the SnapMirror promote failed. If present, indicates that the command failed. 
        /// <p>Attributes: required-for-create, non-modifiable</summary>
        [XmlElement("error-message")]
        public string ErrorMessage
        {
            get
            {
                return ErrorMessageField;
            }
            set
            {
                ErrorMessageField = value;
            }
        }
        
        /// <summary>
        /// SnapMirror Key strcture composed of Destination Cluster, Vserver and Volume
        ///  <p>Attributes: required-for-create, non-modifiable</summary>
        [XmlElement("snapmirror-key")]
        public SnapmirrorInfo SnapmirrorKey
        {
            get
            {
                // SnapmirrorKey reuses the SnapmirrorInfo type that also serves as the request
                // query, and it identifies the relationship this entry reports on.
                return SnapmirrorKeyField;
            }
            set
            {
                SnapmirrorKeyField = value;
            }
        }
    }
}
