/*
 * Transfer shape for a VM picker parameter's data source, filled from a
 * WfParameterVmpickerDataSource entity by an explicit cast. Each id appears twice, once in ID_
 * style and once in Id style, and the cast sets both.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters
{
    public class WfParameterVMPickerDataSourceDto
    {
        public int ID { get; set; }
        public int? ID_WF_Parameter { get; set; }
        public int ID_DataSourceType { get; set; }
        public int ID_Control_Type { get; set; }
        public string Server { get; set; }
        public int? Port { get; set; }
        public bool? Secure { get; set; }
        public string User { get; set; }
        public string Pass { get; set; }
        public bool? Recursive { get; set; }
        public bool? Templates { get; set; }
        public string FullPath { get; set; }
        public string FolderID { get; set; }
        public string Attributes { get; set; }

        public int IdDataSourceType { get; set; }
        public int IdControlType { get; set; }
        public int IdWfparameter { get; set; }

        /// <summary>
        /// Use it as (WfParameterVMPickerDataSourceDto)entity; a null entity throws
        /// NullReferenceException. Custom_Control_Type and WF_Parameter are not set and keep their
        /// defaults.
        /// </summary>
        public static explicit operator WfParameterVMPickerDataSourceDto(WfParameterVmpickerDataSource source)
        {
            var model = new WfParameterVMPickerDataSourceDto();

            model.ID = source.Id;
            model.Attributes = source.Attributes;
            model.FolderID = source.FolderId;
            model.FullPath = source.FullPath;
            model.ID_Control_Type = source.IdControlType;
            model.ID_DataSourceType = source.IdDataSourceType;
            // ID_WF_Parameter keeps a null id, while IdWfparameter below turns null into -1; for
            // id 7, both hold 7.
            model.ID_WF_Parameter = source.IdWfParameter;
            model.IdDataSourceType = source.IdDataSourceType;
            model.IdControlType = source.IdControlType;
            model.IdWfparameter = source.IdWfParameter.GetValueOrDefault(-1);
            model.Pass = source.Pass;
            model.Port = source.Port;
            model.Recursive = source.Recursive;
            model.Secure = source.Secure;
            model.Server = source.Server;
            model.Templates = source.Templates;
            model.User = source.User;
            // The numeric id is parsed as text into the enum: 2 becomes "2" and then the member
            // whose value is 2. A number with no matching member still parses, to that raw value.
            model.DataSource_Type = (DataSourceTypeEnum)Enum.Parse(typeof(DataSourceTypeEnum), source.IdDataSourceType.ToString() ?? "");

            return model;
        }


        public virtual CustomControlTypeEnum Custom_Control_Type { get; set; }
        public virtual DataSourceTypeEnum DataSource_Type { get; set; }
        public virtual WorkflowParameterDto WF_Parameter { get; set; }
    }
}
