/*
 * Links one web service to one group by their ids, plus an ID of its own.
 */
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    [DataContract]
    public class WebserviceGroup
    {
        [DataMember]
        public int ID {get;set;}
        [DataMember]
        public int ID_Webservice { get; set; }
        [DataMember]
        public int ID_Group { get; set; }
    }
}
