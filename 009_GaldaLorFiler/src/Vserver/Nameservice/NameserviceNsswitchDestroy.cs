/*
 * Request that removes the name-service switch entry for the database named in
 * NameserviceDatabase. The reply type declares no members.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Nameservice
{
    [XmlRoot("nameservice-nsswitch-destroy")]
    public class NameserviceNsswitchDestroy : NaApi<NameserviceNsswitchDestroyResult>
    {
        [XmlElement("nameservice-database")]
        public string NameserviceDatabase { get; set; }
        
    }

    [XmlRoot("results")]
    public class NameserviceNsswitchDestroyResult : ApiResult {}
}
