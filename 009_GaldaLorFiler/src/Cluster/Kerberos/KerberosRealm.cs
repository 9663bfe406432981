using System.Xml;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Cluster.Kerberos
{
/// <summary>
/// <para>Info on a Kerberos Realm</para>
/// </summary>
    [XmlRoot("kerberos-realm")]
    public class KerberosRealm : NaSerializable
    {
    
    /// <summary>
    /// <para>Admin server IP address.</para>
    /// </summary>
    
        [XmlElement("ad-server-ip")]
        public string AdServerIp {
            // ad-server-ip and admin-server-ip are separate elements, so setting one never fills
            // the other. The same applies to the server name.
            get { return this.adServerIpField; }
            set { this.adServerIpField = value; }
        }
        private string adServerIpField;
    
    /// <summary>
    /// <para>Admin Server Name.</para>
    /// </summary>
    
        [XmlElement("ad-server-name")]
        public string AdServerName {
            get { return this.adServerNameField; }
            set { this.adServerNameField = value; }
        }
        private string adServerNameField;
    
    /// <summary>
    /// <para>Admin server IP address.</para>
    /// </summary>
    
        [XmlElement("admin-server-ip")]
        public string AdminServerIp {
            get { return this.adminServerIpField; }
            set { this.adminServerIpField = value; }
        }
        private string adminServerIpField;
    
    /// <summary>
    /// <para>Admin server port (Mostly it is 749).</para>
    /// </summary>
    
        [XmlElement("admin-server-port")]
        public int? AdminServerPort {
            // AdminServerPort = 749 sends <admin-server-port>749</admin-server-port>, and null
            // leaves it out. The port and clock-skew fields below follow the same rule.
            get { return this.adminServerPortField; }
            set { this.adminServerPortField = value; AdminServerPortSpecified = true; }
        }
        private int? adminServerPortField;
    /// <summary>
    /// Derived only from the field; writes are ignored.
    /// </summary>
    public bool AdminServerPortSpecified {
            get { return this.adminServerPortField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>Clock skew in seconds.</para>
    /// </summary>
    
        [XmlElement("clock-skew")]
        public long? ClockSkew {
            // Measured in seconds, so 300 means five minutes.
            get { return this.clockSkewField; }
            set { this.clockSkewField = value; ClockSkewSpecified = true; }
        }
        private long? clockSkewField;
    public bool ClockSkewSpecified {
            get { return this.clockSkewField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>Description of the Kerberos realm</para>
    /// </summary>
    
        [XmlElement("comment")]
        public string Comment {
            get { return this.commentField; }
            set { this.commentField = value; }
        }
        private string commentField;
    
    /// <summary>
    /// <para>User supplied realm name. This is not used by the system but used by
    /// humans.</para>
    /// </summary>
    
        [XmlElement("config-name")]
        public string ConfigName {
            get { return this.configNameField; }
            set { this.configNameField = value; }
        }
        private string configNameField;
    
    /// <summary>
    /// <para>Key distribution center IP address.</para>
    /// </summary>
    
        [XmlElement("kdc-ip")]
        public string KdcIp {
            get { return this.kdcIpField; }
            set { this.kdcIpField = value; }
        }
        private string kdcIpField;
    
    /// <summary>
    /// <para>Key distribution center port (Mostly it is 88).</para>
    /// </summary>
    
        [XmlElement("kdc-port")]
        public int? KdcPort {
            get { return this.kdcPortField; }
            set { this.kdcPortField = value; KdcPortSpecified = true; }
        }
        private int? kdcPortField;
    public bool KdcPortSpecified {
            get { return this.kdcPortField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>KDC vendor information.</para>
    /// </summary>
    
        [XmlElement("kdc-vendor")]
        public string KdcVendor {
            get { return this.kdcVendorField; }
            set { this.kdcVendorField = value; }
        }
        private string kdcVendorField;
    
    /// <summary>
    /// <para>Password server IP address</para>
    /// </summary>
    
        [XmlElement("password-server-ip")]
        public string PasswordServerIp {
            get { return this.passwordServerIpField; }
            set { this.passwordServerIpField = value; }
        }
        private string passwordServerIpField;
    
    /// <summary>
    /// <para>Password server port (Mostly it is 464).</para>
    /// </summary>
    
        [XmlElement("password-server-port")]
        public int? PasswordServerPort {
            get { return this.passwordServerPortField; }
            set { this.passwordServerPortField = value; PasswordServerPortSpecified = true; }
        }
        private int? passwordServerPortField;
    public bool PasswordServerPortSpecified {
            get { return this.passwordServerPortField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>Encryption types permitted on the realm</para>
    /// </summary>
    
        [XmlArrayItem("string")]
        [XmlArray("permitted-enc-types")]
        public string[] PermittedEncTypes {
            // Each type is a <string> child of permitted-enc-types. Null omits the wrapper, while
            // an empty array sends an empty one.
            get { return this.permittedEncTypesField; }
            set { this.permittedEncTypesField = value; }
        }
        private string[] permittedEncTypesField;
    
    /// <summary>
    /// <para>KDC realm name.</para>
    /// </summary>
    
        [XmlElement("realm")]
        public string Realm {
            get { return this.realmField; }
            set { this.realmField = value; }
        }
        private string realmField;
    
    /// <summary>
    /// <para>Vserver Name.</para>
    /// </summary> 
        [XmlElement("vserver-name")]
        public string VserverName {
            get { return this.vserverNameField; }
            set { this.vserverNameField = value; }
        }
        private string vserverNameField;
    }

}
