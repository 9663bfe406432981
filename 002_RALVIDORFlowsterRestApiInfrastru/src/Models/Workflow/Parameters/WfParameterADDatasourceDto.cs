/*
 * Copies one WfParameterAdDataSource row into a flat, settable DTO and adds enum views of its
 * control and data source types. The parameterless constructor leaves every value at its default
 * for a caller or deserialiser to fill.
 */
using System;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters
{
    public class WfParameterADDatasourceDto
    {
        public WfParameterADDatasourceDto()
        {

        }

        public WfParameterADDatasourceDto(WfParameterAdDataSource x)
        {
            ID = x.Id;
            ID_WF_Parameter = x.IdWfParameter;
            ID_DataSourceType = x.IdDataSourceType;
            ID_Control_Type = x.IdControlType;
            ADObjectType = x.AdobjectType;
            LDAP = x.Ldap;
            Filter = x.Filter;
            LDAP_DisplayName = x.LdapDisplayName;
            IsDefault = x.IsDefault;
            // Reads the Id through the CustomControlType navigation, so that relation must be
            // loaded and non-null here; the number is cast straight to the enum, so an id with no
            // named member still converts.
            Custom_Control_Type = (CustomControlTypeEnum)x.CustomControlType.Id;
            // Same number as ID_DataSourceType, just typed as the enum; this constructor leaves
            // WF_Parameter null.
            DataSource_Type = (DataSourceTypeEnum)x.IdDataSourceType;
        }

        public Int32 ID { get; set; }

        public Int32? ID_WF_Parameter { get; set; }

        public Int32 ID_DataSourceType { get; set; }

        public Int32 ID_Control_Type { get; set; }

        public String ADObjectType { get; set; }

        public String LDAP { get; set; }

        public String Filter { get; set; }

        public String LDAP_DisplayName { get; set; }

        public Boolean? IsDefault { get; set; }

        public virtual CustomControlTypeEnum Custom_Control_Type { get; set; }

        public virtual DataSourceTypeEnum DataSource_Type { get; set; }

        public virtual WorkflowParameterDto WF_Parameter { get; set; }
    }
}
