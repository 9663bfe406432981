using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    /// <summary>
    /// Each instance links one web service to one user (Group_Child) by id, as WebserviceGroup
    /// does for groups.
    /// </summary>
    [DataContract]
    public class WebserviceUser
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Webservice { get; set; }
        [DataMember]
        public int ID_Group_Child { get; set; }
    }
}
