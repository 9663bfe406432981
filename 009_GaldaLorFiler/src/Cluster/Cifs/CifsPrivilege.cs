namespace GaldaLor.Filer.Cluster.Cifs
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Cifs Privilege Info
    /// </summary>
    [XmlRoot("cifs-privilege")]
    public partial class CifsPrivilege : GaldaLor.NaSerializable
    {
        private string[] PrivilegesField;
        private string UserOrGroupNameField;
        private string VserverField;
        /// <summary>
        /// List of Privileges assigned to the user or group
        /// </summary>
        [XmlArrayItem("cifs-privilege-entries")]
        [XmlArray("privileges")]
        public string[] Privileges
        {
            // This is written as a privileges wrapper holding one cifs-privilege-entries element
            // per string, in array order. A null array leaves out the wrapper, while an empty
            // array writes an empty one. Duplicates are sent as given.
            get
            {
                return this.PrivilegesField;
            }
            set
            {
                this.PrivilegesField = value;
            }
        }

        /// <summary>
        /// Name of the user or group
        /// </summary>
        [XmlElement("user-or-group-name")]
        public string UserOrGroupName
        {
            get
            {
                return this.UserOrGroupNameField;
            }
            set
            {
                this.UserOrGroupNameField = value;
            }
        }
        
        /// <summary>
        /// vserver of the user/group
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get
            {
                return this.VserverField;
            }
            set
            {
                this.VserverField = value;
            }
        }
    }
}
