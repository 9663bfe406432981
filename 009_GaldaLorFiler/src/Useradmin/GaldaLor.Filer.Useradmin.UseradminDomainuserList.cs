/*
 * Pairs a request that names one group with a result listing that group's members. The request
 * writes GroupName as group-name under useradmin-domainuser-list. The reply, rooted at results, is
 * read into UserIdentifiers from the sid children of user-identifiers.
 */
namespace GaldaLor.Filer.Useradmin {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// <para>Get a list of users that belong to a specific group
    /// </para>
    /// <para>Required input: <param name="group-name"></para>
    /// </summary>
    [System.Xml.Serialization.XmlRoot("useradmin-domainuser-list")]
    public partial class UseradminDomainuserList : GaldaLor.NaApi<GaldaLor.Filer.Useradmin.UseradminDomainuserListResult> {
        /// <summary>
        /// A null value leaves group-name out; nothing here checks that a group is named.
        /// </summary>
        private string GroupNameField;
        
        
        [System.Xml.Serialization.XmlElement("group-name")]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                this.GroupNameField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class UseradminDomainuserListResult : GaldaLor.ApiResult {
        private string[] UserIdentifiersField;
        
        
        /// <summary>
        /// Each sid element becomes one string, in document order. If the reply has no
        /// user-identifiers element, the array stays null rather than empty.
        /// </summary>
        [System.Xml.Serialization.XmlArray("user-identifiers")]
        [System.Xml.Serialization.XmlArrayItem("sid")]
        public string[] UserIdentifiers {
            get {
                return this.UserIdentifiersField;
            }
            set {
                this.UserIdentifiersField = value;
            }
        }
    }
}
