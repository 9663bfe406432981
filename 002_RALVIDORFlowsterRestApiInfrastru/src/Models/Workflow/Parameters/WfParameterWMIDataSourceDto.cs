/*
 * Transfer shape for a WMI query data source of a workflow parameter, holding the target machine,
 * credentials and query text copied from a WfParameterWmiDataSource.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters
{
    public class WfParameterWMIDataSourceDto
    {
        public int ID { get; set; }
        public int? ID_WorkflowParameter { get; set; }
        public int ID_DataSourceType { get; set; }
        public int ID_Control_Type { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Machine { get; set; }
        public string Query { get; set; }

        public virtual CustomControlTypeEnum Custom_Control_Type { get; set; }
        public virtual DataSourceTypeEnum DataSource_Type { get; set; }
        public virtual WorkflowParameterDto WF_Parameter { get; set; }


        /// <summary>
        /// Leaves every member at its default, for callers that fill the object by hand or by
        /// deserialization.
        /// </summary>
        public WfParameterWMIDataSourceDto() { }

        /// <summary>
        /// Copies only the stored columns; Custom_Control_Type, DataSource_Type and WF_Parameter
        /// keep their defaults. A null source throws NullReferenceException.
        /// </summary>
        public WfParameterWMIDataSourceDto(WfParameterWmiDataSource source)
        {
            ID = source.Id;
            ID_WorkflowParameter = source.IdWorkflowParameter;
            ID_DataSourceType = source.IdDataSourceType;
            ID_Control_Type = source.IdControlType;
            Username = source.Username;
            Password = source.Password;
            Machine = source.Machine;
            Query = source.Query;
        }
    }
}
