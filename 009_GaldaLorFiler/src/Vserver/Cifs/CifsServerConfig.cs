/*
 * Holds two independent mappings. CifsServerConfig is a plain record of CIFS server settings as
 * strings, plus a list of NetBIOS aliases. CifsPrivilegeRemovePrivilege is a request that names a
 * user or group and the privileges to take away, and it is paired with a result that adds no
 * fields.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs
{
    [XmlRoot("cifs-server-config")]
    public class CifsServerConfig : NaSerializable
    {
        [XmlElement("administrative-status")]
        public string AdministrativeStatus { get; set; }

        [XmlElement("auth-style")]
        public string AuthStyle { get; set; }

        [XmlElement("cifs-server")]
        public string CifsServer { get; set; }

        [XmlElement("comment")]
        public string Comment { get; set; }

        [XmlElement("default-site")]
        public string DefaultSite { get; set; }

        [XmlElement("domain")]
        public string Domain { get; set; }

        [XmlElement("domain-workgroup")]
        public string DomainWorkgroup { get; set; }

        /// <summary>
        /// Each alias is written as a netbios-name item inside netbios-aliases.
        /// </summary>
        [XmlArray("netbios-aliases")]
        [XmlArrayItem("netbios-name")]
        public string[] NetbiosAliases { get; set; }

        [XmlElement("organizational-unit")]
        public string OrganizationalUnit { get; set; }

        [XmlElement("vserver")]
        public string Vserver { get; set; }
    }

    /// <summary>
    /// Request type. Each privilege string is written as a cifs-privilege-entries item inside a
    /// privileges wrapper. Leaving the array null omits the wrapper, while an empty array writes an
    /// empty one.
    /// </summary>
    [XmlRoot("cifs-privilege-remove-privilege")]
    public class CifsPrivilegeRemovePrivilege : NaApi<CifsPrivilegeRemovePrivilegeResult> {
        [XmlArray("privileges")]
        [XmlArrayItem("cifs-privilege-entries")]
        public string[] Privileges { get; set; }

        [XmlElement("user-or-group-name")]
        public string UserOrGroupName { get; set; }
    }

    [XmlRoot("results")]
    public class CifsPrivilegeRemovePrivilegeResult : ApiResult {
    }
}
