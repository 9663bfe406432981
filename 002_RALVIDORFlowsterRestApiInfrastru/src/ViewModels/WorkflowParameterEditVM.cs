/*
 * Editable form of one workflow parameter: identity and owning timestamp, control and data source
 * kind, text fields, flags, dependency and order, date limits, and one list per data source kind
 * plus configs, test values, values and translations.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowParameterEditVM
    {
        public int Id { get; set; }

        public int IdWfTimestamp { get; set; }

        /// <summary>
        /// IdCustomControlType and ControlType both describe the control, one as a raw id and one
        /// as CustomControlTypeEnum; nothing here keeps them in step.
        /// </summary>
        public int IdCustomControlType { get; set; }

        public CustomControlTypeEnum ControlType { get; set; }

        public DataSourceTypeEnum SourceType { get; set; }

        /// <summary>
        /// Name, DefaultValue and Description start as empty strings rather than null, so a new
        /// instance reads them without null checks; DisplayName and other strings start null.
        /// </summary>
        public string Name { get; set; } = "";

        public string DisplayName { get; set; }

        public string DefaultValue { get; set; } = "";

        public string Description { get; set; } = "";

        public string Type { get; set; }

        public bool IsOptional { get; set; }

        public bool IsPassword { get; set; }

        public string DependsOn { get; set; }

        public int OrderIndex { get; set; }

        /// <summary>
        /// Repeats SourceType as a plain int; neither is derived from the other, so both must be
        /// set.
        /// </summary>
        public int DataSourceType { get; set; }

        public string Adusprop { get; set; }

        public string Adfilter { get; set; }

        public int? OutputVariable { get; set; }

        public string OutputScript { get; set; }
        public int? InputVariable { get; set; }

        public string InputScript { get; set; }

        public bool IsVirtual { get; set; }

        public string Ldap { get; set; }

        public bool? Today { get; set; }

        /// <summary>
        /// Nullable DateTime limits, while MinDate and MaxDate below hold string forms; the class
        /// ties neither pair to the other.
        /// </summary>
        public DateTime? MinDateValue { get; set; }
        public DateTime? MaxDateValue { get; set; }

        public int? IdWfParameterGroup { get; set; }

        public string MinDate { get; set; }
        public string MaxDate { get; set; }

        public List<WfParameterConfigDto> Configs { get; set; }

        public int SelectedParameterId { get; set; }

        /// <summary>
        /// Each data source kind has its own list, and nothing here restricts filling to the one
        /// matching SourceType.
        /// </summary>
        public List<WfParameterSQLDataSourceDto> SQLDataSource { get; set; }

        public List<WfParameterADDatasourceDto> ADDataSource { get; set; }

        public List<WfParameterPowershellDto> PSDataSource { get; set; }

        public List<WfParameterSSHDto> SSHDataSource { get; set; }

        public List<WfParameterVMPickerDataSourceDto> VMPickerDataSource { get; set; }

        public List<WfParameterVMwareHostPickerDataSourceDto> VMwareHostPickerDataSource { get; set; }

        public List<WfParameterWMIDataSourceDto> WMIDataSource { get; set; }

        public List<WfParameterPythonDataSourceDto> PythonDataSource { get; set; }

        public List<WfParameterJavaScriptDataSourceDto> JavaScriptDataSource { get; set; }

        public List<WfParameterTestValue> TestValues { get; set; }

        public List<WfParameterValueDto> Values { get; set; }

        public List<WfParameterTranslation> WfParameterTranslations { get; set; }
    }
}
