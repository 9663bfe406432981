/*
 * Serializable description of a parameter group under the data contract name
 * WorkflowParameterGroup. It carries an ordered ID, timestamp id, name, description, icon and
 * order index, plus translations, and KnownType admits the DAL WfParameterGroup type.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    [DataContract(Name = "WorkflowParameterGroup")]
    [KnownType(typeof(WfParameterGroup))]
    public class WorkflowParameterGroupDto
    {
        /// <summary>
        /// Id defaults to -1, while IdWfTimestamp and OrderIndex default to 0.
        /// </summary>
        [DataMember(Order = 1, Name = "ID")]
        public int Id = -1;
        [DataMember(Order = 2, Name = "ID_WF_Timestamp")]
        public int IdWfTimestamp = 0;
        [DataMember(Order = 3, Name = "Name")]
        public string Name = string.Empty;
        [DataMember(Order = 4, Name = "Description")]
        public string Description = string.Empty;
        /// <summary>
        /// Icon and the translations list have no initializer, so both are null on a new instance.
        /// </summary>
        [DataMember(Order = 5, Name = "Icon")]
        public byte[] Icon { get; set; }
        [DataMember(Order = 6, Name = "OrderIndex")]
        public int OrderIndex = 0;

        [DataMember]
        public List<WfParameterGroupTranslation> WfParameterGroupTranslations { get; set; }
    }
}
