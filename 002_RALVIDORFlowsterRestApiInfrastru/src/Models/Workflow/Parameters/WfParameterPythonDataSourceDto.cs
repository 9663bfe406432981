/*
 * Copies a WfParameterPythonDataSource row into a flat, settable DTO shaped like the JavaScript
 * one; after copying, the enum properties and WF_Parameter are still at their defaults.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using System;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters
{
    public class WfParameterPythonDataSourceDto
    {
        public Int32 ID { get; set; }

        public Int32? ID_WorkflowParameter { get; set; }

        public Int32 ID_DataSourceType { get; set; }

        public Int32 ID_Control_Type { get; set; }

        public String Script { get; set; }

        public virtual CustomControlTypeEnum Custom_Control_Type { get; set; }

        public virtual DataSourceTypeEnum DataSource_Type { get; set; }

        public virtual WorkflowParameterDto WF_Parameter { get; set; }

        public WfParameterPythonDataSourceDto()
        {

        }

        /// <summary>
        /// Every member of source is read without a check, so source must not be null.
        /// </summary>
        public WfParameterPythonDataSourceDto(WfParameterPythonDataSource source)
        {
            ID = source.Id;
            ID_WorkflowParameter = source.IdWorkflowParameter;
            ID_DataSourceType = source.IdDataSourceType;
            // GetValueOrDefault turns a missing control type into 0.
            ID_Control_Type = source.IdControlType.GetValueOrDefault();
            // The stored Code becomes Script.
            Script = source.Code;
        }
    }
}
