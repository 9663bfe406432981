/*
 * Copies a WfParameterSqlDataSource row (connection string, command and ids) into a flat, settable
 * DTO, deriving both enum properties from the row as it goes.
 */
using System;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters
{
    public class WfParameterSQLDataSourceDto
    {
        public WfParameterSQLDataSourceDto()
        {

        }

        public WfParameterSQLDataSourceDto(WfParameterSqlDataSource datasource)
        {
            this.ID = datasource.Id;
            this.Command = datasource.Command;
            this.ConnectionString = datasource.ConnectionString;
            // Reads the Id through the CustomControlType navigation, so the row must be loaded
            // with that relation; the id is cast to the enum without a range check.
            this.Custom_Control_Type = (CustomControlTypeEnum)datasource.CustomControlType.Id;
            // Built from the same IdDataSourceType as ID_DataSourceType below, so the two agree
            // right after construction; WF_Parameter stays null.
            this.DataSource_Type = (DataSourceTypeEnum)datasource.IdDataSourceType;
            this.ID_Control_Type = datasource.IdControlType;
            this.ID_DataSourceType = datasource.IdDataSourceType;
            this.ID_WorkflowParameter = datasource.IdWorkflowParameter;
        }

        public Int32 ID { get; set; }

        public Int32? ID_WorkflowParameter { get; set; }

        public Int32 ID_DataSourceType { get; set; }

        public Int32 ID_Control_Type { get; set; }

        public String ConnectionString { get; set; }

        public String Command { get; set; }

        public virtual CustomControlTypeEnum Custom_Control_Type { get; set; }

        public virtual DataSourceTypeEnum DataSource_Type { get; set; }

        public virtual WorkflowParameterDto WF_Parameter { get; set; }
    }
}
