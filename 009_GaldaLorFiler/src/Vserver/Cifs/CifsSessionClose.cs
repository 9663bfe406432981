using System;

namespace GaldaLor.Filer.Vserver.Cifs
{
    using System = global::System;
    /// <summary>
    ///<para>Used to close a SMB session on a CIFS server.</para>
    ///</summary>
    [System.Xml.Serialization.XmlRootAttribute("cifs-session-close")]
    public partial class CifsSessionClose : NaApi<CifsSessionCloseResult>
    {
        private string AddressField;
        private string AuthMechanismField;
        private global::System.Nullable<long> ConnectionIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ConnectionIdSpecified;
        private string ContinuouslyAvailableField;
        private global::System.Nullable<bool> IsSessionSignedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSessionSignedSpecified;
        private string LifAddressField;
        private string NodeField;
        private string ProtocolVersionField;
        private global::System.Nullable<decimal> SessionIdField;
        private string SmbEncryptionStatusField;
        private string UnixUserField;
        private string WindowsUserField;
        /// <summary>
        ///<para>
        ///Specifies the IP address of the SMB client where the SMB session originated.
        /// </para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("address")]
        public string Address
        {
            // Written as the "address" element. A null value leaves the element out of the
            // request, because XmlSerializer skips null strings.
            get
            {
                return this.AddressField;
            }
            set
            {
                this.AddressField = value;
            }
        }

        /// <summary>
        ///<para>
        ///Specifies the authentication mechanism that is used to set up the
        ///SMB session. 
        /// </para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("auth-mechanism")]
        public string AuthMechanism
        {
            // Free text sent as given. A null value omits "auth-mechanism".
            get
            {
                return this.AuthMechanismField;
            }
            set
            {
                this.AuthMechanismField = value;
            }
        }

        /// <summary>
        ///<para>
        ///Specifies the identification number of the SMB connection over which the SMB session was established. If a SMB connection over which the
        ///SMB session was established is not available, this field is not
        ///available and in that scenario you have to enter the <session-
        ///id></para>
        /// <para>
        ///    ID and the <lif-address> value 
        ///    or <address> value to identify the SMB session to be closed.
        /// </para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("connection-id")]
        public System.Nullable<long> ConnectionId
        {
            // Held as a long, so the XML text must be a plain integer. Text that does not parse
            // makes deserialization fail.
            get
            {
                return this.ConnectionIdField;
            }
            set
            {
                this.ConnectionIdField = value;
                // XmlSerializer checks the Specified flag before writing connection-id. Every
                // assignment raises it, null included, and the getter never reads it.
                this.ConnectionIdSpecified = true;
            }
        }

        /// <summary>
        ///<para>
        ///Specifies whether the null-session is continuously available.
        ///The possible values are "yes" - null-session supports continuous availability, "no" - null-session does not support continuous availability.
        ///If you do not specify this field in the API, then continuously available
        ///null-sessions are closed as well. Since null-session is not a T1 session,
        ///the ONTAP system does not know whether continuous availability is supported for this session.
        /// </para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("continuously-available")]
        public string ContinuouslyAvailable
        {
            // Takes the strings "yes" or "no", not a bool. Leaving it null omits the element, and
            // per the summary that also closes continuously available null-sessions.
            get
            {
                return this.ContinuouslyAvailableField;
            }
            set
            {
                this.ContinuouslyAvailableField = value;
            }
        }

        /// <summary>
        ///<para>Is this SMB session signed?</para>
        ///<para>Properties: bool, optional</para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("is-session-signed")]
        public System.Nullable<bool> IsSessionSigned
        {
            get
            {
                return this.IsSessionSignedField;
            }
            set
            {
                this.IsSessionSignedField = value;
                // Raised on any assignment, null included. A value is written as "true" or
                // "false".
                this.IsSessionSignedSpecified = true;
            }
        }

        /// <summary>
        ///<para>
        ///Specifies the IP address of the network interface on which the
        ///SMB session originated.
        /// </para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("lif-address")]
        public string LifAddress
        {
            get
            {
                // Used with SessionId to pick the session when no ConnectionId is available;
                // Address can stand in for it.
                return this.LifAddressField;
            }
            set
            {
                this.LifAddressField = value;
            }
        }

        /// <summary>
        ///<para>
        ///Specifies the node that in a switch head configuration has the
        ///network interface on which the SMB session originated.
        /// </para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node
        {
            get
            {
                return this.NodeField;
            }
            set
            {
                this.NodeField = value;
            }
        }

        /// <summary>
        ///<para>
        ///Specifies the protocol version of the SMB session that will be
        ///closed.
        /// </para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("protocol-version")]
        public string ProtocolVersion
        {
            // Sent as free text; nothing here checks the protocol string.
            get
            {
                return this.ProtocolVersionField;
            }
            set
            {
                this.ProtocolVersionField = value;
            }
        }

        /// <summary>
        ///<para>Specifies the SMB session identifier of the SMB session.
        ///</para>
        ///<para>Properties: decimal, optional</para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("session-id")]
        public System.Nullable<decimal> SessionId
        {
            // Decimal holds integers far beyond long.MaxValue. For example, 18446744073709551615
            // fits without loss.
            get
            {
                return this.SessionIdField;
            }
            set
            {
                // Unlike ConnectionId, this setter raises no Specified flag. A null value is
                // simply left out.
                this.SessionIdField = value;
            }
        }

        /// <summary>
        ///<para>
        ///Describes the SMB encryption status of the session that you want to
        ///close. The possible values are "sha1", "sha256", "aes-128-cmac",
        ///"aes-128-gmac", "unknown", "not-supported". The SMB 3.0/1 session
        ///that you want to close could be using any one of these encryption schemes.
        /// </para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("smb-encryption-status")]
        public string SmbEncryptionStatus
        {
            // Stored as given. Nothing here checks it against the listed schemes, so a misspelled
            // value reaches the server unchanged.
            get
            {
                return this.SmbEncryptionStatusField;
            }
            set
            {
                this.SmbEncryptionStatusField = value;
            }
        }

        /// <summary>
        ///<para>
        ///Specifies the UNIX user on whose behalf the SMB session was
        ///established. This is the UNIX account that was chosen to represent the
        ///SMB user identity in ONTAP.
        /// </para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("unix-user")]
        public string UnixUser
        {
            get
            {
                return this.UnixUserField;
            }
            set
            {
                this.UnixUserField = value;
            }
        }

        /// <summary>
        ///<para>
        ///Specifies the Windows user on whose behalf the SMB session was
        ///established. This is the Windows identity that was authenticated during
        ///SMB session establishment.
        /// </para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("windows-user")]
        public string WindowsUser
        {
            get
            {
                return this.WindowsUserField;
            }
            set
            {
                this.WindowsUserField = value;
            }
        }
    }

    /// <summary>
    ///<para></para>
    ///</summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class CifsSessionCloseResult : ApiResult
    {
    }
}
