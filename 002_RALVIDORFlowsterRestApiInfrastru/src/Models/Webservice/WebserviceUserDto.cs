/*
 * Data-contract link row that assigns one group child, by IdGroupChild, to the web service with
 * IdWebservice.
 */
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Webservice
{
    [DataContract]
    public class WebserviceUserDto
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int IdWebservice { get; set; }

        [DataMember]
        public int IdGroupChild { get; set; }
    }
}
