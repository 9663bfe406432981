/*
 * Copies a WfParameterPowershell row (script, server name and credentials, plus the parameter and
 * type ids) into a flat, settable DTO.
 */
using System;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters
{
    public class WfParameterPowershellDto
    {
        /// <summary>
        /// Public field, not a property, starting false; neither constructor sets it.
        /// </summary>
        public bool ReturnErrors = false;
        public WfParameterPowershellDto()
        {

        }
        /// <summary>
        /// Copies the scalar columns one for one; unlike the SQL and AD DTOs it derives no enums,
        /// so Custom_Control_Type, DataSource_Type and WF_Parameter stay at their defaults.
        /// </summary>
        public WfParameterPowershellDto(WfParameterPowershell ps)
        {
            ID = ps.Id;
            ID_WF_Parameter = ps.IdWfParameter ;
            ID_DataSourceType = ps.IdDataSourceType;
            ID_Control_Type = ps.IdControlType;
            Script = ps.Script;
            Servername = ps.Servername;
            Username = ps.Username;
            Password = ps.Password;
        }

        public Int32 ID { get; set; }

        public Int32? ID_WF_Parameter { get; set; }

        public Int32 ID_DataSourceType { get; set; }

        public Int32 ID_Control_Type { get; set; }

        public String Script { get; set; }
        
        public String Servername { get; set; }
       
        public String Username { get; set; }

        public String Password { get; set; }

        public virtual CustomControlTypeEnum Custom_Control_Type { get; set; }

        public virtual DataSourceTypeEnum DataSource_Type { get; set; }
        
        public virtual WorkflowParameterDto WF_Parameter { get; set; }
    }
}
