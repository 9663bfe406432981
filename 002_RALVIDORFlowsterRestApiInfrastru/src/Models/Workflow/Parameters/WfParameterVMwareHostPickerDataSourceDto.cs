/*
 * Transfer shape for a VMware host picker parameter's data source, built from its entity by an
 * explicit cast that copies the connection settings and the datacenter.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters
{
    public class WfParameterVMwareHostPickerDataSourceDto
    {
        public int Id { get; set; }
        public int? IdWfParameter { get; set; }
        public int IdDataSourceType { get; set; }
        public int IdControlType { get; set; }
        public string Server { get; set; }
        public int? Port { get; set; }
        public bool? Secure { get; set; }
        public string User { get; set; }
        public string Pass { get; set; }
        public string Datacenter { get; set; }
        public int ID_DataSourceType { get; set; }
        public int ID_Control_Type { get; set; }

        public virtual CustomControlTypeEnum CustomControlType { get; set; }
        public virtual DataSourceTypeEnum DataSourceType { get; set; }
        public virtual WorkflowParameterDto WfParameter { get; set; }

        /// <summary>
        /// Both enum properties are fixed to VMwareHostPicker, whatever IdControlType and
        /// IdDataSourceType hold. ID_DataSourceType, ID_Control_Type and WfParameter are not set,
        /// so the ID_ pair stays 0 and the parameter stays null. A null model throws
        /// NullReferenceException.
        /// </summary>
        public static explicit operator WfParameterVMwareHostPickerDataSourceDto(WfParameterVmwareHostPickerDataSource model)
        {
            return new WfParameterVMwareHostPickerDataSourceDto()
            {
                CustomControlType = CustomControlTypeEnum.VMwareHostPicker,
                Datacenter = model.Datacenter,
                DataSourceType = DataSourceTypeEnum.VMwareHostPicker,
                Id = model.Id,
                IdControlType = model.IdControlType,
                IdDataSourceType = model.IdDataSourceType,
                IdWfParameter = model.IdWfParameter,
                Pass = model.Pass,
                Port = model.Port,
                Secure = model.Secure,
                Server = model.Server,
                User = model.User,
            };
        }
    }
}
