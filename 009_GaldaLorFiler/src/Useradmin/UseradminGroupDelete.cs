namespace GaldaLor.Filer.Useradmin
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This API deletes a group.
    /// </summary>
    [XmlRoot("useradmin-group-delete")]
    public partial class UseradminGroupDelete : GaldaLor.NaApi<GaldaLor.Filer.Useradmin.UseradminGroupDeleteResult>
    {
        private string GroupNameField;
        /// <summary>
        /// The name of the group
        /// </summary>
        [XmlElement("group-name")]
        public string GroupName
        {
            // The group is named only by text. A null name leaves out group-name, so no group is
            // identified.
            get
            {
                return this.GroupNameField;
            }
            set
            {
                this.GroupNameField = value;
            }
        }
    }
}
