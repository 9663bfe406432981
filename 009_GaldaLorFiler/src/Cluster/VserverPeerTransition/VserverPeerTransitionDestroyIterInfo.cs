/*
 * One per-item outcome of a vserver peer transition destroy-iter call is mapped to XML. The record
 * pairs an optional numeric error code and an error message with the key of the transition it
 * concerns. That key is a nested VserverPeerTransitionInfo, and the code uses the Specified flag
 * pattern raised by its setter.
 */
namespace GaldaLor.Filer.Cluster.VserverPeerTransition {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///<para>
    ///Specifies the information about the error occurred, if
    ///OpCode is not 'success'.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("vserver-peer-transition-destroy-iter-info")]
    public partial class VserverPeerTransitionDestroyIterInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// The error code is nullable. A record without error-code reads as null with
        /// ErrorCodeSpecified false, which is a different case from a code of 0.
        /// </summary>
        private long? ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        /// <summary>
        /// The key is a whole VserverPeerTransitionInfo element nested under
        /// vserver-peer-transition-key; it stays null when that element is absent.
        /// </summary>
        private GaldaLor.Filer.Cluster.VserverPeerTransition.VserverPeerTransitionInfo VserverPeerTransitionKeyField;
        [global::System.Xml.Serialization.XmlElementAttribute("error-code")]
        public long? ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                this.ErrorCodeField = value;
                // Assigning any value, null included, raises ErrorCodeSpecified, so a record built
                // in code treats the code as present after any assignment.
                this.ErrorCodeSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("error-message")]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                this.ErrorMessageField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vserver-peer-transition-key")]
        public GaldaLor.Filer.Cluster.VserverPeerTransition.VserverPeerTransitionInfo VserverPeerTransitionKey {
            get {
                return this.VserverPeerTransitionKeyField;
            }
            set {
                this.VserverPeerTransitionKeyField = value;
            }
        }
    }
}
