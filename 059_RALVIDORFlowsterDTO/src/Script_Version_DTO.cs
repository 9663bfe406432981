/*
 * Describes a named script version inside a script folder, exposing the folder by key and by
 * reference plus the set of scripts tied to it, all serialized with references kept.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class Script_Version_DTO
    {
        /// <summary>
        /// Script starts as an empty set so new instances can be filled without a null check;
        /// DataContractSerializer does not run this constructor, so a deserialized instance's
        /// Script comes only from the payload.
        /// </summary>
        public Script_Version_DTO()
        {
            this.Script = new HashSet<Script_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public int ID_FolderScript { get; set; }
        [DataMember]
        public virtual ICollection<Script_DTO> Script { get; set; }
        [DataMember]
        public virtual Script_Folder_DTO Script_Folder { get; set; }
    }
}
