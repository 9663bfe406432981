/*
 * Request under name-mapping-unix-group-destroy whose one parameter is a group name; the paired
 * result class declares no members beyond ApiResult.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.NameMapping {
    [XmlRoot("name-mapping-unix-group-destroy")]
    public class NameMappingUnixGroupDestroy: NaApi<NameMappingUnixGroupDestroyResult> {
        [XmlElement("group-name")]
        public string GroupName { get; set; }
    }

    [XmlRoot("results")]
    public class NameMappingUnixGroupDestroyResult: ApiResult {
    }
}
