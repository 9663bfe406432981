/*
 * Serializable view of a web service entry, copied field by field from a WebService record, with
 * lists of the users and groups linked to it.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Webservice
{
    [DataContract]
    public class WebserviceInstanceDto
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int IdWfTimestamp { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string ServicePath { get; set; }

        [DataMember]
        public bool Status { get; set; }

        [DataMember]
        public int? Port { get; set; }

        [DataMember]
        public int? IisId { get; set; }

        [DataMember]
        public string LocalIP { get; set; }

        [DataMember]
        public List<WebserviceUserDto> WebserviceUsers { get; set; }

        [DataMember]
        public List<WebserviceGroupDto> WebserviceGroups { get; set; }

        /// <summary>
        /// The only constructor needs a WebService; a null argument throws NullReferenceException
        /// on the first field read.
        /// </summary>
        public WebserviceInstanceDto(WebService webservice)
        {
            this.Id = webservice.Id;
            this.IdWfTimestamp = webservice.IdWfTimestamp;
            this.Name = webservice.Name;
            this.Description = webservice.Description;
            this.ServicePath = webservice.ServicePath;
            this.Status = webservice.Status;
            this.Port = webservice.Port;
            this.IisId = webservice.IisId;
            this.LocalIP = webservice.LocalIp;
            // The user and group lists start empty rather than null, and this constructor does not
            // fill them. The caller must add the WebserviceUserDto and WebserviceGroupDto entries;
            // serializing straight away sends empty lists.
            this.WebserviceUsers = new List<WebserviceUserDto>();
            this.WebserviceGroups = new List<WebserviceGroupDto>();
        }
    }
}
