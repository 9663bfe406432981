/*
 * Holds one CIFS session's details as read from or written to a "cifs-session" element: addresses,
 * node and vserver, Windows and Unix user names, authentication, protocol and encryption text,
 * times, and counts. String members have no Specified flag and are left out when null. The six
 * value-typed members are ConnectionId, Files, IsSessionSigned, Other, SessionId and Shares. Each
 * pairs a nullable field with a serializer-ignored flag that the setter raises. Times and statuses
 * are kept as raw strings, so callers must parse them to use them as numbers.
 */
using System;
using GaldaLor;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cifs
{
    using System = global::System;
    [XmlRootAttribute("cifs-session")]
    public partial class CifsSession : NaSerializable
    {
        /// <summary>
        /// Address and LifAddress are separate strings. Nothing here links them or validates them
        /// as IP text.
        /// </summary>
        private string AddressField;
        private string AuthMechanismField;
        /// <summary>
        /// ConnectedTime and IdleTime are kept exactly as received, with no date or duration type
        /// applied.
        /// </summary>
        private string ConnectedTimeField;
        /// <summary>
        /// ConnectionId is long while SessionId is decimal. An id beyond long's range therefore
        /// parses into SessionId but makes deserialization throw if it appears in connection-id.
        /// </summary>
        private global::System.Nullable<long> ConnectionIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ConnectionIdSpecified;
        /// <summary>
        /// ContinuouslyAvailable is a string rather than a bool, so values other than true or false
        /// are kept as given.
        /// </summary>
        private string ContinuouslyAvailableField;
        /// <summary>
        /// Files and Other are decimal counts, which stay exact for whole values past long's limit.
        /// </summary>
        private global::System.Nullable<decimal> FilesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesSpecified;
        private string IdleTimeField;
        /// <summary>
        /// IsSessionSigned is the only bool here. Its flag lets an explicit false be sent, which a
        /// never-set property would not produce.
        /// </summary>
        private global::System.Nullable<bool> IsSessionSignedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSessionSignedSpecified;
        private string LifAddressField;
        private string NetbiosNameField;
        private string NodeField;
        private global::System.Nullable<decimal> OtherField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OtherSpecified;
        private string ProtocolVersionField;
        private global::System.Nullable<decimal> SessionIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SessionIdSpecified;
        /// <summary>
        /// Shares is long, unlike the decimal Files and Other. A value above long's maximum in the
        /// XML makes deserialization throw.
        /// </summary>
        private global::System.Nullable<long> SharesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SharesSpecified;
        /// <summary>
        /// SmbEncryptionStatus, UserType and AuthMechanism are free text with no enum mapping, so
        /// new values pass through unchanged.
        /// </summary>
        private string SmbEncryptionStatusField;
        private string UnixUserField;
        private string UserTypeField;
        private string VserverField;
        private string WindowsUserField;

        #region Properties

        [XmlElementAttribute("address")]
        public string Address {
            get { return AddressField; }
            set { AddressField = value; }
        }
        
        [XmlElementAttribute("auth-mechanism")]
        public string AuthMechanism {
            get { return AuthMechanismField; }
            set { AuthMechanismField = value; }
        }
        
        [XmlElementAttribute("connected-time")]
        public string ConnectedTime {
            get { return ConnectedTimeField; }
            set { ConnectedTimeField = value; }
        }
        
        [XmlElementAttribute("connection-id")]
        public System.Nullable<long> ConnectionId {
            get { return ConnectionIdField; }
            // As with every flagged setter in this class, assigning null still marks the element
            // for output.
            set { ConnectionIdField = value; ConnectionIdSpecified = true; }
        }
        
        [XmlElementAttribute("continuously-available")]
        public string ContinuouslyAvailable {
            get { return ContinuouslyAvailableField; }
            set { ContinuouslyAvailableField = value; }
        }
        
        [XmlElementAttribute("files")]
        public System.Nullable<decimal> Files {
            get { return FilesField; }
            set { FilesField = value; FilesSpecified = true; }
        }
        
        [XmlElementAttribute("idle-time")]
        public string IdleTime {
            get { return IdleTimeField; }
            set { IdleTimeField = value; }
        }
        
        [XmlElementAttribute("is-session-signed")]
        public System.Nullable<bool> IsSessionSigned {
            get { return IsSessionSignedField; }
            set { IsSessionSignedField = value; IsSessionSignedSpecified = true; }
        }
        
        [XmlElementAttribute("lif-address")]
        public string LifAddress {
            get { return LifAddressField; }
            set { LifAddressField = value; }
        }
        
        [XmlElementAttribute("netbios-name")]
        public string NetbiosName {
            get { return NetbiosNameField; }
            set { NetbiosNameField = value; }
        }
        
        [XmlElementAttribute("node")]
        public string Node {
            get { return NodeField; }
            set { NodeField = value; }
        }
        
        [XmlElementAttribute("other")]
        public System.Nullable<decimal> Other {
            get { return OtherField; }
            set { OtherField = value; OtherSpecified = true; }
        }
        
        [XmlElementAttribute("protocol-version")]
        public string ProtocolVersion {
            get { return ProtocolVersionField; }
            set { ProtocolVersionField = value; }
        }
        
        [XmlElementAttribute("session-id")]
        public System.Nullable<decimal> SessionId {
            get { return SessionIdField; }
            set { SessionIdField = value; SessionIdSpecified = true; }
        }
        
        [XmlElementAttribute("shares")]
        public System.Nullable<long> Shares {
            get { return SharesField; }
            set { SharesField = value; SharesSpecified = true; }
        }
        
        [XmlElementAttribute("smb-encryption-status")]
        public string SmbEncryptionStatus {
            get { return SmbEncryptionStatusField; }
            set { SmbEncryptionStatusField = value; }
        }
        
        [XmlElementAttribute("unix-user")]
        public string UnixUser {
            get { return UnixUserField; }
            set { UnixUserField = value; }
        }
        
        [XmlElementAttribute("user-type")]
        public string UserType {
            get { return UserTypeField; }
            set { UserTypeField = value; }
        }
        
        /// <summary>
        /// Vserver and Node are independent strings, and nothing here checks that they belong
        /// together.
        /// </summary>
        [XmlElementAttribute("vserver")]
        public string Vserver {
            get { return VserverField; }
            set { VserverField = value; }
        }
        
        [XmlElementAttribute("windows-user")]
        public string WindowsUser {
            get { return WindowsUserField; }
            set { WindowsUserField = value; }
        }

        #endregion
    }
}
