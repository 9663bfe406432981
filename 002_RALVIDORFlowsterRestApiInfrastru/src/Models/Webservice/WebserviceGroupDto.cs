/*
 * Data-contract link row that assigns a group, by IdGroup, to the web service with IdWebservice.
 */
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Webservice
{
    [DataContract]
    public class WebserviceGroupDto
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int IdWebservice { get; set; }

        [DataMember]
        public int IdGroup { get; set; }
    }
}
