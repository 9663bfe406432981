/*
 * Stores one accent colour string per full username, identified by Id.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class UserColorSettings
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string FullUsername { get; set; }
        [DataMember]
        public string AccentColor { get; set; }
    }
}
