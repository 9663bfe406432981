/*
 * Request that changes a name-mapping rule, identified by direction and position, supplying a new
 * pattern and replacement. The reply has no fields of its own.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.NameMapping
{
    [XmlRoot("name-mapping-modify")]
    public class NameMappingModify : NaApi<NameMappingModifyResult>
    {
        [XmlElement("direction")]
        public string Direction { get; set; }
        
        [XmlElement("pattern")]
        public string Pattern { get; set; }
        
        [XmlElement("position")]
        public int? Position { get; set; }
        
        [XmlElement("replacement")]
        public string Replacement { get; set; }
        
    }

    [XmlRoot("results")]
    public class NameMappingModifyResult : ApiResult {}
}
