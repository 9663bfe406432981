/*
 * Request that modifies the UNIX user named by UserName, optionally changing the full name, user
 * ID and group ID. The reply adds nothing to ApiResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.NameMapping
{
    [XmlRoot("name-mapping-unix-user-modify")]
    public partial class NameMappingUnixUserModify : NaApi<NameMappingUnixUserModifyResult>
    {
        private long? GroupIdField;
        /// <summary>
        /// The ID elements are written only once their properties are assigned, so an ID left
        /// untouched is not sent at all.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GroupIdSpecified;
        private long? UserIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UserIdSpecified;
        /// <summary>
        /// FullName and UserName have no flag; XmlSerializer simply leaves out a null string.
        /// </summary>
        [XmlElement("full-name")]
        public string FullName { get; set; }
        
        [XmlElement("group-id")]
        public long? GroupId
        {
            get { return GroupIdField; }
            set
            {
                GroupIdField = value;
                GroupIdSpecified = true;
            }
        }
        
        [XmlElement("user-id")]
        public long? UserId
        {
            get { return UserIdField; }
            set
            {
                UserIdField = value;
                UserIdSpecified = true;
            }
        }
        
        [XmlElement("user-name")]
        public string UserName { get; set; }
        
    }

    [XmlRoot("results")]
    public class NameMappingUnixUserModifyResult : ApiResult {}
}
