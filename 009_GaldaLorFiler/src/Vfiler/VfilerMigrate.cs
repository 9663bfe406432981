namespace GaldaLor.Filer.Vfiler
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Using vFiler unit migration, you can migrate the configuration and data from your current vFiler unit to a new vFiler unit on another storage system.
    /// </summary>
    [XmlRoot("vfiler-migrate")]
    public partial class VfilerMigrate : GaldaLor.NaApi<GaldaLor.Filer.Vfiler.VfilerMigrateResult>
    {
        private bool? ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private GaldaLor.Filer.Vfiler.IpaddrInfo[] IpaddrsField;
        private string MigrationMethodField;
        private string PasswordField;
        private string RemoteFilerField;
        private bool? UseSecureCommandChannelField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseSecureCommandChannelSpecified;
        private string UsernameField;
        private string VfilerField;
        /// <summary>
        /// Force the migration.
        /// Default: false
        /// </summary>
        [XmlElement("force")]
        public bool? Force
        {
            get
            {
                return this.ForceField;
            }
            set
            {
                this.ForceField = value;
                // Any assignment, including null, sets ForceSpecified. An unassigned force is
                // therefore distinct from an explicit false.
                this.ForceSpecified = true;
            }
        }
        
        /// <summary>
        /// The list of IP addresses you want to exclude from migration. If this element is missing, all IP addresses will be migrated.
        /// </summary>
        [XmlArrayItem("ipaddr-info")]
        [XmlArray("ipaddrs")]
        public GaldaLor.Filer.Vfiler.IpaddrInfo[] Ipaddrs
        {
            // The listed addresses are excluded from migration. A null array leaves out ipaddrs
            // entirely, which the description treats as migrating every address, while an empty
            // wrapper is sent as an explicit empty list.
            get
            {
                return this.IpaddrsField;
            }
            set
            {
                this.IpaddrsField = value;
            }
        }
        
        /// <summary>
        /// The migration method for migrating a vFiler unit to a new vFiler unit.
        /// </summary>
        [XmlElement("migration-method")]
        public string MigrationMethod
        {
            get
            {
                return this.MigrationMethodField;
            }
            set
            {
                this.MigrationMethodField = value;
            }
        }
        
        /// <summary>
        /// The password for log in to the destination storage system.
        /// </summary>
        [XmlElement("password")]
        public string Password
        {
            // These credentials are for the destination system named by remote-filer, not for the
            // system receiving this request.
            get
            {
                return this.PasswordField;
            }
            set
            {
                this.PasswordField = value;
            }
        }

        /// <summary>
        /// The destination storage host IP address, fully qualified domain name, NetBIOS, or short name.
        /// </summary>
        [XmlElement("remote-filer")]
        public string RemoteFiler
        {
            // Any of the listed address or name forms is accepted as a single string. Nothing
            // resolves or validates it here.
            get
            {
                return this.RemoteFilerField;
            }
            set
            {
                this.RemoteFilerField = value;
            }
        }
        
        /// <summary>
        /// true: use secure communication with migrate partner to send command.
        /// false: do not use secure communication with migrate partner to send command.
        /// </summary>
        [XmlElement("use-secure-command-channel")]
        public bool? UseSecureCommandChannel
        {
            get
            {
                return this.UseSecureCommandChannelField;
            }
            set
            {
                this.UseSecureCommandChannelField = value;
                // Any assignment, including null, sets UseSecureCommandChannelSpecified, so an
                // unassigned value stays distinct from an explicit false.
                this.UseSecureCommandChannelSpecified = true;
            }
        }
        
        /// <summary>
        /// login name of remote filer
        /// </summary>
        [XmlElement("username")]
        public string Username
        {
            get
            {
                return this.UsernameField;
            }
            set
            {
                this.UsernameField = value;
            }
        }
        
        /// <summary>
        /// source vfiler name to be migrated
        /// </summary>
        [XmlElement("vfiler")]
        public string Vfiler
        {
            // vfiler names the source unit on the system receiving this request; username and
            // password above belong to the destination.
            get
            {
                return this.VfilerField;
            }
            set
            {
                this.VfilerField = value;
            }
        }
    }
}
