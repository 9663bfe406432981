/*
 * Request that adds a domain user, identified by one string, together with group entries. It
 * expects a result with no fields.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Useradmin
{
    /// <summary>
    /// Add a new domain user to the appliance.<br>
    /// </summary>
    [XmlRoot("useradmin-domainuser-add")]
    public class UseradminDomainuserAdd : NaApi<UseradminDomainuserAddResult>
    {
        [XmlElement("user-identifier")]
        public string UserIdentifier { get; set; }
        
        /// <summary>
        /// Groups are written as useradmin-groups wrapping useradmin-group-info items. A null array
        /// leaves the wrapper out entirely.
        /// </summary>
        [XmlArray("useradmin-groups")]
        [XmlArrayItem("useradmin-group-info")]
        public UseradminGroupInfo[] UseradminGroups { get; set; }
    }

    [XmlRoot("results")]
    public class UseradminDomainuserAddResult : ApiResult
    {}
}
