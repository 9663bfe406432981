namespace GaldaLor.Filer.Useradmin
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This API works like useradmin user delete except it works on domain user only.
    /// </summary>
    [XmlRoot("useradmin-domainuser-delete")]
    public partial class UseradminDomainuserDelete : GaldaLor.NaApi<GaldaLor.Filer.Useradmin.UseradminDomainuserDeleteResult>
    {
        private string UserIdentifierField;
        private GaldaLor.Filer.Useradmin.UseradminGroupInfo[] UseradminGroupsField;
        /// <summary>
        /// The name of the user.
        /// </summary>
        [XmlElement("user-identifier")]
        public string UserIdentifier
        {
            // user-identifier is sent verbatim. Domain-qualified forms are neither split nor
            // checked here.
            get
            {
                return this.UserIdentifierField;
            }
            set
            {
                this.UserIdentifierField = value;
            }
        }
        
        /// <summary>
        /// The list of groups from which the user should be removed
        /// </summary>
        [XmlArrayItem("useradmin-group-info")]
        [XmlArray("useradmin-groups")]
        public GaldaLor.Filer.Useradmin.UseradminGroupInfo[] UseradminGroups
        {
            // The groups are sent as useradmin-groups with one useradmin-group-info element each.
            // A null array leaves out the list entirely.
            get
            {
                return this.UseradminGroupsField;
            }
            set
            {
                this.UseradminGroupsField = value;
            }
        }
    }
}
